/*
 * Finds a text code's spoken clip and plays it on a new audio object that Kill destroys.
 */
using UnityEngine;

// The spoken line of a text code, from Resources PATH + code.
public class VoiceOver : IVoiceOver
{
	private const string PATH = "VoiceOver/";

	private AudioClip _clip;
	private AudioSource _source;

	private VoiceOver(AudioClip clip)
	{
		_clip = clip;
	}

	public static IVoiceOver GetDialog(string textCode)
	{
		var clip = Resources.Load<AudioClip>(PATH + textCode);
		// A code with no clip gives null rather than a silent voice-over, so callers check before
		// playing.
		return clip != null ? new VoiceOver(clip) : null;
	}

	public AudioClip Clip
	{
		get { return _clip; }
	}

	public float Seconds
	{
		get { return _clip.length; }
	}

	public void Play()
	{
		// Each play removes the previous source first, so replays of one line do not overlap.
		Kill();
		_source = new GameObject("VoiceOver").AddComponent<AudioSource>();
		_source.clip = _clip;
		_source.Play();
	}

	public void Kill()
	{
		if (_source != null)
		{
			Object.Destroy(_source.gameObject);
		}
	}
}
