using UnityEngine;

// Finds the scene's T, or creates one on a new object when there is none.
public abstract class Guaranteed<T> where T : Component
{
	private static T _instance;

	public static T Instance
	{
		get { return GetInstance(false); }
	}

	public static void Request()
	{
		GetInstance(false);
	}

	protected static T GetInstance(bool persistent)
	{
		if (_instance == null)
		{
			_instance = (T)Object.FindObjectOfType(typeof(T));
			if (_instance == null)
			{
				_instance = new GameObject(typeof(T).Name).AddComponent<T>();
			}
		}
		if (persistent)
		{
			Object.DontDestroyOnLoad(_instance.gameObject);
		}
		return _instance;
	}
}
