// A value between min and max moved with acceleration, deceleration and a top speed.
public class FloatAnimator
{
	private IUpdaterOnDemand _updater;
	private float _min, _max, _acceleration, _deceleration, _maxSpeed;

	public FloatAnimator(float min, float max, float acceleration, float deceleration, float maxSpeed) : this(null, min, max, acceleration, deceleration, maxSpeed)
	{
	}

	public FloatAnimator(IUpdaterOnDemand updater, float min, float max, float acceleration, float deceleration, float maxSpeed)
	{
		_updater = updater;
		_min = min;
		_max = max;
		_acceleration = acceleration;
		_deceleration = deceleration;
		_maxSpeed = maxSpeed;
	}

	// Blends t with a smoothstep of it; k 0 is linear, 1 full smoothstep.
	public static float EasyInEasyOut(float t, float k)
	{
		var smooth = t * t * (3f - 2f * t);
		return t + (smooth - t) * k;
	}
}
