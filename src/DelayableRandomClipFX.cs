/*
 * A RandomClipFX with its own extra delay, from 0 to 2, added to any delay the caller passes when
 * playing at a point or under a parent.
 */
using UnityEngine;
using UnityEngine.Audio;
[System.Serializable]
public class DelayableRandomClipFX : RandomClipFX
{
    [Range(0, 2)]
    [SerializeField] private float _delay;

    public AudioSource PlayDelayed(Vector3 pos, AudioMixerGroup defaultGroup, float delay = 0)
    {
        return PlaySomeClip(pos, defaultGroup, delay + _delay);
    }
    public AudioSource PlayDelayed(Transform parent, AudioMixerGroup defaultGroup, float delay = 0)
    {
        return PlaySomeClip(parent, defaultGroup, delay + _delay);
    }
}
