/// <summary>
/// A world map node with free, initial and level flags, a save name and untyped data.
/// </summary>
public interface IWorldNode
{
	bool IsFree { get; }

	bool IsInitial { get; }

	bool IsLevel { get; }

	string SaveName { get; }

	object Data { get; }
}
