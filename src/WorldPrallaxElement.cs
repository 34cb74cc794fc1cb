/*
 * Moves this object horizontally against the camera's horizontal travel to give a parallax layer:
 * Awake records the start positions of the object and the camera, and LateUpdate recomputes x from
 * them every frame.
 */
using UnityEngine;

public class WorldPrallaxElement : MonoBehaviour {

	private Vector3 _referenceStartPosition;
	private Vector3 _startPosition;
	private Transform _reference;

	[SerializeField]
	private float _parallaxModifier = 1f;

	//Awake
	void Awake() {
		// Uses the Camera instance that Guaranteed<Camera>.Instance returns; its start position is
		// captured once here.
		_reference = Guaranteed<Camera>.Instance.transform;
		_referenceStartPosition = _reference.position;
		_startPosition = transform.position;
	}

	//LateUpdate
	void LateUpdate () {
		// Only x is rewritten; y and z keep the object's current values.
		Vector3 newPosition = transform.position;
		// For example, if the camera has moved +10 on x: a modifier of 1 gives an offset of 0, so
		// the object stays fixed; 0.5 gives start+5, so it follows half the camera motion and
		// appears farther away; 2 gives start-10, so it moves against the camera and appears
		// closer.
		newPosition.x = _startPosition.x + (_referenceStartPosition.x - _reference.position.x) * (_parallaxModifier - 1);
		transform.position = newPosition;
	}
}
