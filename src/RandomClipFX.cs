/*
 * Every PlaySomeClip overload goes through Play. Play picks one clip uniformly, spawns a new
 * object with an AudioSource for it, and the overload then places that object at a world position
 * or at a parent's origin. A null return means the clip list is empty.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Audio;

// Plays one of its clips, picked at random, on a new object that is destroyed when the clip ends.
[System.Serializable]
public class RandomClipFX
{
	[SerializeField] private List<AudioClip> _clips = new List<AudioClip>();
	[Range(0, 1)]
	[SerializeField] private float _volume = 1f;
	[SerializeField] private AudioMixerGroup _group;

	public bool CanPlay
	{
		get { return _clips.Count > 0; }
	}

	public AudioSource PlaySomeClip()
	{
		// With no arguments, the clip plays at the world origin with no delay.
		return PlaySomeClip(Vector3.zero);
	}

	public AudioSource PlaySomeClip(Vector3 pos)
	{
		return PlaySomeClip(pos, null, 0f);
	}

	public AudioSource PlaySomeClip(Vector3 pos, AudioMixerGroup defaultGroup, float delay)
	{
		var source = Play(defaultGroup, delay);
		if (source != null)
		{
			source.transform.position = pos;
		}
		return source;
	}

	public AudioSource PlaySomeClip(Transform parent, AudioMixerGroup defaultGroup, float delay)
	{
		var source = Play(defaultGroup, delay);
		if (source != null)
		{
			source.transform.parent = parent;
			source.transform.localPosition = Vector3.zero;
		}
		return source;
	}

	private AudioSource Play(AudioMixerGroup defaultGroup, float delay)
	{
		if (!CanPlay)
		{
			return null;
		}
		var clip = _clips[Random.Range(0, _clips.Count)];
		var source = new GameObject(clip.name).AddComponent<AudioSource>();
		source.clip = clip;
		source.volume = _volume;
		// The serialized group wins; the caller's defaultGroup applies only when none is set, and
		// the shorter overloads pass null.
		source.outputAudioMixerGroup = _group != null ? _group : defaultGroup;
		source.PlayDelayed(delay);
		// The lifetime covers the delay plus the clip's length, so a 1.5 s clip delayed by 0.5 s
		// gets a _life of 2 s.
		source.gameObject.AddComponent<DelayedDestroy>()._life = delay + clip.length;
		return source;
	}
}
