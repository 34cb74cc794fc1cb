/*
 * Holds the volume, pitch and mixer group set in the inspector and copies them onto an
 * AudioSource, as AudioLoop does for each copy.
 */
using UnityEngine;
using UnityEngine.Audio;

[System.Serializable]
public class AudioSourceConfiguration
{
	[Range(0, 1)]
	[SerializeField] private float _volume = 1f;
	[SerializeField] private float _pitch = 1f;
	[SerializeField] private AudioMixerGroup _group;

	public void Apply(AudioSource source)
	{
		source.volume = _volume;
		source.pitch = _pitch;
		source.outputAudioMixerGroup = _group;
	}
}
