using UnityEngine;

/// <summary>
/// Moves a background layer horizontally in step with the main camera to give a parallax effect.
/// </summary>
public class WorldPrallaxElement : MonoBehaviour {

	private Vector3 _initialPosition;
	private Vector3 _initialDelta;
	private Transform _reference;

	[SerializeField]
	private float _parallaxModifier = 1f;

	//Awake
	void Awake() {
		// Guaranteed<Camera>.Instance must exist before this Awake runs.
		_reference = Guaranteed<Camera>.Instance.transform;
		_initialPosition = _reference.position;
		_initialDelta = transform.position;
	}

	//LateUpdate
	void LateUpdate () {
		Vector3 newPosition = transform.position;
		// A modifier of 1 keeps the layer at its start x. With 0.5, a camera move of +10 gives -10
		// * -0.5 = +5, so the layer moves at half the camera's speed. Only x changes; y and z stay
		// as they are.
		newPosition.x = _initialDelta.x + (_initialPosition.x - _reference.position.x) * (_parallaxModifier - 1);
		transform.position = newPosition;
	}
}
