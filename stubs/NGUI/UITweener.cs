// Stand-in for NGUI's tweens (UITweener, TweenScale): a tween runs while enabled, moving its factor between 0 and 1 over its duration through its curve.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public AnimationCurve animationCurve;
	public float duration = 1f;
	private float _factor;
	private bool _forward = true;

	public void Play(bool forward)
	{
		_forward = forward;
		enabled = true;
	}

	public void Reset()
	{
		_factor = _forward ? 0f : 1f;
		Sample(false);
	}

	protected void Update()
	{
		// Unlike NGUI's tweens, this stub has no delay and no loop or ping-pong style, so each run
		// stops at its end and disables the tween.
		float step = duration > 0f ? Time.deltaTime / duration : 1f;
		_factor = Mathf.Clamp01(_factor + (_forward ? step : -step));
		bool finished = _forward ? _factor >= 1f : _factor <= 0f;
		Sample(finished);
		if (finished)
			enabled = false;
	}

	private void Sample(bool finished)
	{
		OnUpdate(animationCurve != null ? animationCurve.Evaluate(_factor) : _factor, finished);
	}

	protected abstract void OnUpdate(float factor, bool isFinished);
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one;
	public Vector3 to = Vector3.one;

	protected override void OnUpdate(float factor, bool isFinished)
	{
		transform.localScale = from * (1f - factor) + to * factor;
	}
}
