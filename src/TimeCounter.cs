using UnityEngine;

// Keeps the total play time in the save data; Sync adds the time since the last sync.
public static class TimeCounter
{
	private const string FILE_NAME = "tc.svd";

	private static float _lastSync;

	public static void Sync()
	{
		var persistency = PersistencyAdapter.Current;
		persistency.Save(FILE_NAME, persistency.Load<float>(FILE_NAME) + Time.unscaledTime - _lastSync);
		_lastSync = Time.unscaledTime;
	}
}
