/*
 * Passes the inspector-chosen level to LevelManager on Awake and again whenever it changes, and
 * applies or clears a forced frame rate each frame.
 */
using UnityEngine;

/// <summary>
/// Level forge.
/// </summary>
public class LevelForge : MonoBehaviour
{
	[SerializeField]
	private bool _forceFPS;

	[SerializeField]
	private LevelInstance _level;
	[Range(1, 144), SerializeField]
	private int _fps = 60;

	private LevelInstance _lastSetted;

	#region Methods

	private void Awake()
	{
		if (_level != null) 
		{
			Debug.Log("Set " + _level.name);
			Set(_level);
		}
	}

	private void Set(LevelInstance level)
	{
		LevelManager.Choose(null, _level);
		_lastSetted = _level;
	}
	#endregion
	#region MonoBehaviour logic

	// Update is called once per frame
	void Update ()
	{
		// Reassigning _level at runtime makes it chosen again on the next frame.
		if (_level != _lastSetted)
		{
			Set(_level);
		}

		if (_forceFPS)
		{
			Application.targetFrameRate = _fps;
			// Unity ignores targetFrameRate while vSyncCount is nonzero.
			QualitySettings.vSyncCount = 0;
		}
		else
		{
			Application.targetFrameRate = 0;
		}
	}
	#endregion
}
