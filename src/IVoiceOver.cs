using UnityEngine;

/// <summary>
/// Wraps one AudioClip; Clip, Play and Seconds all refer to that same clip.
/// </summary>
public interface IVoiceOver
{
	// access the inner audio clip
	AudioClip Clip { get; }

	// plays the inner clip through the dedicated AudioSource
	void Play ();

	void Kill ();

	// returns the number of seconds of the inner clip
	float Seconds { get; }
}
