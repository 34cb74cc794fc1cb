/// <summary>
/// Tracks world progress for missions and nodes: whether missions are open or cleared, progression
/// per mission, node clearing and acquisition, and reachability. It also stores an integer state
/// per node or per node pair, and RemoveClear and ResetAcquire undo clears and acquisitions.
/// </summary>
public interface IWorldProgression
{
	IGuiTips Tips { get; }
	bool IsOpen (IMission mission);

	IMissionProgressionInfo GetMissionProgression (IMission mission);

	bool Cleared (IMission mission);

	/// <summary>
	/// Checks a node by name, while Cleared takes the node itself.
	/// </summary>
	bool ClearedNode (string name);

	void Clear (IWorldNode node);

	bool Cleared (IWorldNode node);

	void Acquire(IWorldNode node);

	bool CanReach(IWorldNode node);
	bool IsAcquired(IWorldNode node);

	/// <summary>
	/// LastState and LastSetState are overloaded to work either on an origin and destination pair
	/// or on a single node.
	/// </summary>
	int LastState (IWorldNode origin, IWorldNode destination);
	void LastSetState (IWorldNode origin, IWorldNode destination, int state);

	int LastState (IWorldNode node);
	void LastSetState (IWorldNode node, int state);

	void RemoveClear (IWorldNode node);

	void ResetAcquire(IWorldNode node);
}
