/// <summary>
/// Tick data telling whether the player has moves.
/// </summary>
public interface ITickStats
{
	bool HasPlayerMoves { get; }
}
