/*
 * Keeps at most one prefab instance alive: Start replaces any earlier one, places it when a
 * position is given, and then lets subclasses fill it through OnCreated; Stop and Destroy remove
 * it.
 */
using UnityEngine;

/// <summary>
/// Shows an instance of a prefab, at the given position when there is one, until stopped.
/// </summary>
public class NewPrefabAction : ILevelAction
{
	private GameObject _prefab;
	private ITransformPositionProvider _position;
	private GameObject _instance;

	public NewPrefabAction(GameObject prefab, ITransformPositionProvider position)
	{
		_prefab = prefab;
		_position = position;
	}

	public bool isPlaying { get { return _instance != null; } }

	public bool RepeatOnRetry { get { return true; } }

	public void Start()
	{
		// Stopping first keeps a repeated Start from leaving an earlier instance on screen.
		Stop();
		_instance = Object.Instantiate(_prefab);
		var position = _position != null ? _position.Position : null;
		if (position != null)
		{
			_instance.transform.position = position.Value;
		}
		// Runs after placement, so a subclass sees the instance at its final position.
		OnCreated(_instance);
	}

	protected virtual void OnCreated(GameObject instance)
	{
	}

	public void Stop()
	{
		if (_instance != null)
		{
			Object.Destroy(_instance);
		}
		_instance = null;
	}

	public void Destroy()
	{
		Stop();
	}
}
