// Stand-in for Unity's audio types (AudioClip, AudioSource): silent headless; a source keeps its clip and settings, and plays for the clip's length.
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
		private bool _playing;
		private float _end;

		public bool isPlaying { get { return _playing && (loop || Time.time <= _end); } }

		public void Play()
		{
			PlayDelayed(0f);
		}

		public void PlayDelayed(float delay)
		{
			_playing = true;
			_end = Time.time + delay + (clip != null ? clip.length / Mathf.Abs(pitch) : 0f);
		}
	}
}
