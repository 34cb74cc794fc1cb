/// <summary>
/// An indexed set of world nodes with a count, a membership test and an initial node.
/// </summary>
public interface IWorldInstance
{
	int NodeCount { get; }
	WorldNode Node (int i);

	bool Contains(WorldNode node);

	WorldNode InitialNode{ get; }
}
