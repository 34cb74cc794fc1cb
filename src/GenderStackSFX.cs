/*
 * Plays a sound, chosen per viking data, at a moment set through the board's view stack.
 * RegisterOnTrigger first picks the sound set from _SFXs using the data, then registers a
 * callback. Each time the event fires, that callback queues a stack event at the pre-tick or
 * post-tick moment. The stack event later plays the sound at the transform's position, or at the
 * position cached when it was queued if the transform is gone.
 */
using System;
using UnityEngine;
using UnityEngine.Audio;

[System.Serializable]
public class GenderStackSFX
{
    [SerializeField]
    GenderOverlapToleranceRandomClipFX _SFXs;
    [Range(0f, 2f)]
    [SerializeField]
    float _delay;
    [Range(-2f, 2f)]
    [SerializeField]
    float _impactTime;

    /// <summary>
    /// This stays null until RegisterOnTrigger runs, and Play does nothing while it is null.
    /// </summary>
    OverlapToleranceRandomClipFX _soundFX;

    [SerializeField] private ELinkPlayMoment m_playMoment = ELinkPlayMoment.POS_TICK;

    void StackEvent(Transform transform, AudioMixerGroup group)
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

    private void Play(Vector3 pos, AudioMixerGroup group)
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

    public void RegisterOnTrigger(IEventRegister reg, Transform transform, AudioMixerGroup group, IVikingData data)
    {
        _soundFX = _SFXs.GetSFX(data);
        reg.Register(CreatePlayFXDelegate(transform, group));
    }
}
