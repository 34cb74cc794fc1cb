/// <summary>
/// Remembers the level the player chose (a world-map level or a Valhalla rank) until the game
/// scene requests it; the level is built once per choice.
/// </summary>
public static class LevelManager
{
	public class ChosenLevel
	{
		public ILevel Level;
		public IWorldNode Node;
		public int Rank;
	}

	private static ILevelProvider _provider;
	private static IWorldNode _node;
	private static int _rank;
	private static ChosenLevel _chosen;

	public static void Choose(ILevelProvider provider, int rank)
	{
		_provider = provider;
		_node = null;
		_rank = rank;
		_chosen = null;
	}

	/// <summary>
	/// A world-map level plays its scripted events, so this clears Cutscenes.SKIP.
	/// </summary>
	public static void Choose(IWorldNode node, LevelInstance level)
	{
		_provider = level;
		_node = node;
		_rank = 0;
		_chosen = null;
		Cutscenes.SKIP = false;
	}

	public static ChosenLevel RequestChosen()
	{
		if (_chosen == null && _provider != null)
		{
			_chosen = new ChosenLevel { Level = new Level(_provider.BuildLevelData()), Node = _node, Rank = _rank };
		}
		return _chosen;
	}
}
