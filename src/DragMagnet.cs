/*
 * Starts a drag when a press's ray hits this object's collider and reports the release position
 * once through OnMagnetDrop. After that it ignores input until the receiver calls the Release
 * callback it was passed.
 */
using System;
using UnityEngine;

public class DragMagnet : MonoBehaviour
{
	public Action<Vector2, Action> OnMagnetDrop;

	bool _dropped;

	public bool IsDragging { get; private set; }

	void Update()
	{
		if (!IsDragging)
		{
			RaycastHit hit;
			IsDragging = Input.GetMouseButtonDown(0)
				&& Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit)
				&& hit.collider.gameObject == gameObject;
		}
		else if (!_dropped && Input.GetMouseButtonUp(0))
		{
			_dropped = true;
			OnMagnetDrop(Input.mousePosition, Release);
		}
	}

	void Release()
	{
		IsDragging = false;
		_dropped = false;
	}
}
