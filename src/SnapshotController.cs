using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Audio;

// Audio mixer snapshots. Request without an owner sets the base snapshot; a request with an owner
// holds its snapshot over the base until removed, the latest one winning.
public static class SnapshotController
{
	public enum ESnapshot
	{
		Menu,
		InGameMenu
	}

	private const string PATH = "Audio/Snapshots/";
	private const float TRANSITION_TIME = 0.3f;

	private static ESnapshot _base = ESnapshot.Menu;
	private static List<KeyValuePair<ESnapshot, object>> _requests = new List<KeyValuePair<ESnapshot, object>>();

	public static void Request(ESnapshot snapshot)
	{
		_base = snapshot;
		Apply();
	}

	public static void Request(ESnapshot snapshot, object owner)
	{
		_requests.Add(new KeyValuePair<ESnapshot, object>(snapshot, owner));
		Apply();
	}

	public static void RemoveRequest(ESnapshot snapshot, object owner)
	{
		_requests.Remove(new KeyValuePair<ESnapshot, object>(snapshot, owner));
		Apply();
	}

	private static void Apply()
	{
		var current = _requests.Count > 0 ? _requests[_requests.Count - 1].Key : _base;
		Resources.Load<AudioMixerSnapshot>(PATH + current).TransitionTo(TRANSITION_TIME);
	}
}
