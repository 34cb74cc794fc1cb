using UnityEngine;

// Local play statistics: Init counts the sessions.
public static class DataGathering
{
	private const string SESSIONS_KEY = "DG_SESSIONS";

	private static bool _initialized;

	public static void Init()
	{
		if (_initialized)
		{
			return;
		}
		_initialized = true;
		PlayerPrefs.SetInt(SESSIONS_KEY, PlayerPrefs.GetInt(SESSIONS_KEY) + 1);
	}
}
