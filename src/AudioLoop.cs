/*
 * Plays a clip on a loop. Each Acquire makes a new GameObject with its own AudioSource, set up
 * from the shared configuration. Each frame that object moves to its anchor, and after Finish it
 * fades out and destroys itself.
 */
using UnityEngine;

// A looping sound; each Acquire starts one more copy of it that follows its anchor.
public class AudioLoop : MonoBehaviour
{
	[SerializeField] private AudioClip _clip;
	[SerializeField] private AudioSourceConfiguration _configuration = new AudioSourceConfiguration();

	public AudioClip Clip
	{
		get { return _clip; }
	}

	public ILoopSFX Acquire(Transform anchor)
	{
		var loop = new GameObject(_clip.name).AddComponent<LoopSFX>();
		loop.Clip = _clip;
		loop.Init(_configuration, anchor);
		return loop;
	}

	private class LoopSFX : MonoBehaviour, ILoopSFX
	{
		public AudioClip Clip;

		private AudioSource _source;
		private Transform _anchor;
		private float _fadeSpeed;

		public void Init(AudioSourceConfiguration config, Transform anchor)
		{
			_anchor = anchor;
			_source = gameObject.AddComponent<AudioSource>();
			config.Apply(_source);
			_source.clip = Clip;
			_source.loop = true;
			_source.Play();
		}

		public void SetPosition(Vector3 position)
		{
			transform.position = position;
		}

		public void Finish(float fadeOut)
		{
			// Volume reaches zero in fadeOut seconds. For example, volume 0.8 and fadeOut 2 lose
			// 0.4 a second. A fadeOut of zero or less removes the sound on its next Update.
			_fadeSpeed = fadeOut > 0f ? _source.volume / fadeOut : float.MaxValue;
		}

		public void Finish()
		{
			Finish(0f);
		}

		private void Update()
		{
			// Once the anchor is gone, the sound stays where it was last placed.
			if (_anchor != null)
			{
				SetPosition(_anchor.position);
			}
			if (_fadeSpeed > 0f)
			{
				_source.volume -= _fadeSpeed * Time.deltaTime;
				if (_source.volume <= 0f)
				{
					Destroy(gameObject);
				}
			}
		}
	}
}
