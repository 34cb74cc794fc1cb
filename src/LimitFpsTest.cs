/*
 * Survives scene loads and copies Application.targetFrameRate into its serialized field each
 * frame.
 */
using UnityEngine;

public class LimitFpsTest : MonoBehaviour
{
	[SerializeField]
	private int _fpsLimit;

	private void Start()
	{
		DontDestroyOnLoad (gameObject);
	}
	
	private void Update ()
	{
		_fpsLimit = Application.targetFrameRate;
	}
}
