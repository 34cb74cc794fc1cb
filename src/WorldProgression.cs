using System;

// The party's progress on the world map: the cleared and acquired nodes and the paths' last styles.
[Serializable]
public class WorldProgression : IWorldProgression
{
	public IGuiTips Tips { get { throw new NotImplementedException("world map"); } }
	public bool IsOpen(IMission mission) { throw new NotImplementedException("world map"); }
	public IMissionProgressionInfo GetMissionProgression(IMission mission) { throw new NotImplementedException("world map"); }
	public bool Cleared(IMission playtrough) { throw new NotImplementedException("world map"); }
	public bool ClearedNode(string name) { throw new NotImplementedException("world map"); }
	public void Clear(IWorldNode node) { throw new NotImplementedException("world map"); }
	public bool Cleared(IWorldNode node) { throw new NotImplementedException("world map"); }
	public void Acquire(IWorldNode node) { throw new NotImplementedException("world map"); }
	public bool CanReach(IWorldNode node) { throw new NotImplementedException("world map"); }
	public bool IsAcquired(IWorldNode node) { throw new NotImplementedException("world map"); }
	public int LastState(IWorldNode origin, IWorldNode destination) { throw new NotImplementedException("world map"); }
	public void LastSetState(IWorldNode origin, IWorldNode destination, int state) { throw new NotImplementedException("world map"); }
	public int LastState(IWorldNode node) { throw new NotImplementedException("world map"); }
	public void LastSetState(IWorldNode node, int state) { throw new NotImplementedException("world map"); }
	public void RemoveClear(IWorldNode node) { throw new NotImplementedException("world map"); }
	public void ResetAcquire(IWorldNode node) { throw new NotImplementedException("world map"); }
}
