/*
 * Moves a set of transforms by a shared two-axis delta each frame. Each element bends the delta
 * with a power curve and scales it per axis. The first Update also records the device angle around
 * the up axis.
 */
using UnityEngine;
using System.Collections.Generic;

public class MouseParallax : MonoBehaviour
{
	[System.Serializable]
	public class ParallaxElement
	{
		public Transform _transform;
		public Vector2 _delta = Vector2.one;
		public float _power = 0.5f;

		public void DoParallax(Vector2 delta)
		{
			// Sign and magnitude are handled apart so negative deltas keep their direction, e.g.
			// power 0.5 turns -4 into -2 before scaling.
			delta.x = Mathf.Sign(delta.x) * Mathf.Pow(Mathf.Abs(delta.x), _power);
			delta.y = Mathf.Sign(delta.y) * Mathf.Pow(Mathf.Abs(delta.y), _power);
			// Assigning a Vector2 sets the local z to 0.
			_transform.localPosition = Vector2.Scale(delta, _delta);
		}
	}

	public List<ParallaxElement> _elements = new List<ParallaxElement>();
	float _up;
	float _right;

	bool _init = false;

	void Awake()
	{
		var rot = DeviceRotation.Get();
	
	}
	void Update()
	{
		Vector2 delta = Vector2.zero;
		if (!_init)
		{
			_init = true;
			_up = DeviceRotation.GetAngleByDeviceAxis(Vector3.up);
			_right = 0;
		}

		delta.x = 0;
		delta.y = 0;

		for(int i=0; i < _elements.Count; i++)
		{
			var element = _elements[i];
			element.DoParallax(delta);
		}
	}
}
