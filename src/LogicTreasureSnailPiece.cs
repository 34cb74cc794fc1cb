/// <summary>
/// Enemy built with a life of 2 whose Target is always null.
/// </summary>
public class LogicTreasureSnailPiece : CLogicEnemy
{
	public LogicTreasureSnailPiece(PiecePosition pos, ILogicBoard board) : base(pos, board, 2)
	{
	}

	// It never attacks.
	protected override PiecePosition Target
	{
		get { return null; }
	}
}
