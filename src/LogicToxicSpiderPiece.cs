/// <summary>
/// Spider built with a life of 2 instead of 1 and attack power 2.
/// </summary>
public class LogicToxicSpiderPiece : LogicSpiderPiece
{
	public LogicToxicSpiderPiece(PiecePosition pos, ILogicBoard board) : base(pos, board, 2)
	{
	}

	// Its venom bites harder.
	protected override int AttackPower
	{
		get { return 2; }
	}
}
