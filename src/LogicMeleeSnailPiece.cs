/// <summary>
/// Plain enemy with a life of 2 by default; the protected constructor lets subclasses pass another
/// life.
/// </summary>
public class LogicMeleeSnailPiece : CLogicEnemy
{
	public LogicMeleeSnailPiece(PiecePosition pos, ILogicBoard board) : this(pos, board, 2)
	{
	}

	protected LogicMeleeSnailPiece(PiecePosition pos, ILogicBoard board, int life) : base(pos, board, life)
	{
	}
}
