// Stand-in for Unity's audio types (AudioClip, AudioSource): silent headless; a source keeps its clip, settings and whether it plays.
namespace UnityEngine
{
	public class AudioClip : Object
	{
		public float length;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public float pitch = 1f;
		public bool loop;
		public Audio.AudioMixerGroup outputAudioMixerGroup;

		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
		}

		public void PlayDelayed(float delay)
		{
			isPlaying = true;
		}

		internal void Stop()
		{
			isPlaying = false;
		}
	}
}
