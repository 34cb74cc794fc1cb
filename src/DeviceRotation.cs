using UnityEngine;

// The rotation of the device from its rest position; this build runs on devices without a motion
// sensor, so the device is always at rest.
public static class DeviceRotation
{
	public static Quaternion Get()
	{
		return Quaternion.identity;
	}

	public static float GetAngleByDeviceAxis(Vector3 axis)
	{
		var rotated = Get() * axis;
		var cos = (rotated.x * axis.x + rotated.y * axis.y + rotated.z * axis.z) / (rotated.magnitude * axis.magnitude);
		return Mathf.Rad2Deg * (float)System.Math.Acos(Mathf.Clamp(cos, -1f, 1f));
	}
}
