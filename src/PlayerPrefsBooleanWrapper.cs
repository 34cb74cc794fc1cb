/*
 * Stores a boolean in PlayerPrefs under one key. True is written as 1, false deletes the key, and
 * a missing key reads as false.
 */
using UnityEngine;

public class PlayerPrefsBooleanWrapper : IPersistentBoolean
{
	private readonly string _key;

	public PlayerPrefsBooleanWrapper (string key)
	{
		_key = key;
	}

	public bool Value {
		get {
			return PlayerPrefs.HasKey (_key) && PlayerPrefs.GetInt (_key) != 0;
		}
		set {
			if (value)
				PlayerPrefs.SetInt (_key, 1);
			else
				PlayerPrefs.DeleteKey (_key);
		}
	}
}
