using UnityEngine;

// The persistent root that notifications are shown under; Request makes sure it exists.
public class NotificationSystemCanvas : MonoBehaviour
{
	private static NotificationSystemCanvas _instance;

	public static void Request()
	{
		if (_instance == null)
		{
			_instance = new GameObject("NotificationSystemCanvas").AddComponent<NotificationSystemCanvas>();
			DontDestroyOnLoad(_instance.gameObject);
		}
	}
}
