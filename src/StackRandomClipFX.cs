/*
 * Plays a random clip with overlap tolerance, either directly or at a moment scheduled through the
 * board's view stack. RegisterOnTrigger registers a callback that queues a stack event with the
 * impact time each time the event fires. The stack event goes to the pre-tick list for PRE_TICK
 * and to the post-tick list otherwise. It later plays the clip at the transform's current
 * position, or at the position cached when it was queued if the transform is gone.
 */
using System;
using UnityEngine;
using UnityEngine.Audio;

[System.Serializable]
public class StackRandomClipFX
{
    [SerializeField]
    OverlapToleranceRandomClipFX _soundFX;
    [Range(0f, 2f)]
    [SerializeField]
    float _delay;
    [Range(-2f, 2f)]
    [SerializeField]
    float _impactTime;

    [SerializeField] private ELinkPlayMoment m_playMoment = ELinkPlayMoment.POS_TICK;

    void StackEvent(
        Transform transform,
        AudioMixerGroup group)
    {
        Vector3 backupPos = transform.position;

        var fxDelegate = new StackEvent(_impactTime, delegate
        {
            if (transform == null)
                Debug.LogError(string.Format("Transform was null and we use old backuped position on \"{0}\"", this));

            Play(transform != null ? transform.position : backupPos, group);
        });
        var stack = Guaranteed<CBoard>.Instance.ViewStack;

        if (m_playMoment == ELinkPlayMoment.PRE_TICK)
            stack.AddToPreTick(fxDelegate);
        else
            stack.AddToPosTick(fxDelegate);
    }

    public override string ToString()
    {
        return string.Format("SRCFX[ {0} [{1}] ]", m_playMoment, base.ToString());
    }

    /// <summary>
    /// This is the entry for unscheduled playback; the group defaults to null, and the configured
    /// delay is handed to the sound itself.
    /// </summary>
    public void Play(Vector3 pos, AudioMixerGroup group = null)
    {
        if (_soundFX != null)
        {
            _soundFX.PlayUnrepeated(pos, group, _delay);
        }
    }
    private Action CreatePlayFXDelegate(Transform transform, AudioMixerGroup group)
    {
        return () => { StackEvent(transform, group); };
    }

    public void RegisterOnTrigger(IEventRegister reg, Transform transform, AudioMixerGroup group)
    {
        reg.Register(CreatePlayFXDelegate(transform, group));
    }
}
