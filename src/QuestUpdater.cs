using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Request() makes sure the updater exists; while any owner has requested it (the world map), it
/// updates the quests every frame, so completions are handled where the player can see them.
/// </summary>
public class QuestUpdater : MonoBehaviour
{
	private static QuestUpdater _instance;
	private List<object> _owners = new List<object>();

	public static void Request()
	{
		if (_instance == null)
		{
			var go = new GameObject("QuestUpdater");
			DontDestroyOnLoad(go);
			_instance = go.AddComponent<QuestUpdater>();
		}
	}

	public static void Request(object owner)
	{
		Request();
		if (!_instance._owners.Contains(owner))
		{
			_instance._owners.Add(owner);
		}
	}

	public static void Unrequest(object owner)
	{
		if (_instance != null)
		{
			_instance._owners.Remove(owner);
		}
	}

	private void Update()
	{
		if (_owners.Count > 0)
		{
			QuestSystem.Update();
		}
	}
}
