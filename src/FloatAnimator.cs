// A value between min and max moved with acceleration, deceleration and a top speed.
public class FloatAnimator
{
	public FloatAnimator(float min, float max, float acceleration, float deceleration, float maxSpeed)
	{
	}

	public FloatAnimator(IUpdaterOnDemand updater, float min, float max, float acceleration, float deceleration, float maxSpeed)
	{
	}

	// Blends t with a smoothstep of it; k 0 is linear, 1 full smoothstep.
	public static float EasyInEasyOut(float t, float k)
	{
		var smooth = t * t * (3f - 2f * t);
		return t + (smooth - t) * k;
	}
}
