// Stand-in for Introloop's IntroloopPlayer: the one music player, kept across scene loads, plays an IntroloopAudio on its AudioSource.
using UnityEngine;

public class IntroloopPlayer : MonoBehaviour
{
	static IntroloopPlayer s_instance;
	AudioSource _source;

	public static IntroloopPlayer Instance
	{
		get
		{
			if (s_instance == null)
			{
				s_instance = new GameObject("IntroloopPlayer").AddComponent<IntroloopPlayer>();
				s_instance._source = s_instance.gameObject.AddComponent<AudioSource>();
				DontDestroyOnLoad(s_instance.gameObject);
			}
			return s_instance;
		}
	}

	public void Play(IntroloopAudio audio)
	{
		_source.clip = audio.Clip;
		_source.loop = true;
		_source.Play();
	}

	public void Stop()
	{
		_source.Stop();
	}
}
