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
	}

	private static ILevelProvider _provider;
	private static IWorldNode _node;
	private static int _rank;
	private static ChosenLevel _chosen;

	public static void Choose(ILevelProvider provider, int rank)
	{
		_provider = provider;
		_rank = rank;
		_node = null;
		_chosen = null;
	}

	/// <summary>
	/// A world-map level plays its scripted events, so this clears Cutscenes.SKIP; its node is kept
	/// with the level to be cleared when it is won.
	/// </summary>
	public static void Choose(IWorldNode node, LevelInstance level)
	{
		Choose(level, 0);
		_node = node;
		Cutscenes.SKIP = false;
	}

	public static ChosenLevel RequestChosen()
	{
		if (_chosen == null && _provider != null)
		{
			_chosen = new ChosenLevel { Level = new Level(_provider.BuildLevelData()), Node = _node };
			// A Valhalla rank (above 0) is cleared when its level is won.
			var rank = _rank;
			if (rank > 0)
			{
				_chosen.Level.Events.OnComplete.Register(() => ValhallaManager.ClearRank(rank));
			}
		}
		return _chosen;
	}
}
