/*
 * Looping sound effect, set up from an audio configuration and an anchor transform. It can be
 * moved and finished, with or without a fade-out time.
 */
using UnityEngine;

public interface ILoopSFX
{
	void Init (AudioSourceConfiguration config, Transform anchor);
	void SetPosition(Vector3 position);
	void Finish(float fadeOut);
	void Finish();
}
