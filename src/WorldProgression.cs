using System;
using System.Collections.Generic;

// The party's progress on the world map: the cleared and acquired nodes and the paths' last styles.
[Serializable]
public class WorldProgression : IWorldProgression
{
	private List<string> _cleared = new List<string>();
	private List<string> _acquired = new List<string>();
	private Dictionary<string, int> _states = new Dictionary<string, int>();

	public IGuiTips Tips { get { throw new NotImplementedException(); } }
	public bool IsOpen(IMission mission) { throw new NotImplementedException(); }
	public IMissionProgressionInfo GetMissionProgression(IMission mission) { throw new NotImplementedException(); }

	public bool Cleared(IMission mission)
	{
		return ClearedNode(mission.CodeName);
	}

	public bool ClearedNode(string name)
	{
		return _cleared.Contains(name);
	}

	public void Clear(IWorldNode node)
	{
		if (!Cleared(node))
		{
			_cleared.Add(node.SaveName);
		}
	}

	// A node with nothing to play counts as cleared from the start when it is the initial one.
	public bool Cleared(IWorldNode node)
	{
		return ClearedNode(node.SaveName) || node.IsInitial && !node.IsLevel;
	}

	public void RemoveClear(IWorldNode node)
	{
		_cleared.Remove(node.SaveName);
	}

	public void Acquire(IWorldNode node)
	{
		if (!IsAcquired(node))
		{
			_acquired.Add(node.SaveName);
		}
	}

	public bool IsAcquired(IWorldNode node)
	{
		return _acquired.Contains(node.SaveName);
	}

	public void ResetAcquire(IWorldNode node)
	{
		_acquired.Remove(node.SaveName);
	}

	// Reached by a path from a cleared node, once bought when it has a price.
	public bool CanReach(IWorldNode node)
	{
		if (node.IsInitial)
		{
			return true;
		}
		return (node.IsFree || IsAcquired(node)) && ((WorldNode)node).IncomingPaths.Exists(path => Cleared(path.Origin));
	}

	public int LastState(IWorldNode origin, IWorldNode destination)
	{
		return LastState(origin.SaveName + ">" + destination.SaveName);
	}

	public void LastSetState(IWorldNode origin, IWorldNode destination, int state)
	{
		_states[origin.SaveName + ">" + destination.SaveName] = state;
	}

	public int LastState(IWorldNode node)
	{
		return LastState(node.SaveName);
	}

	public void LastSetState(IWorldNode node, int state)
	{
		_states[node.SaveName] = state;
	}

	private int LastState(string key)
	{
		int state;
		_states.TryGetValue(key, out state);
		return state;
	}
}
