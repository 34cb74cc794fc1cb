/// <summary>
/// Plain enemy with a life of 3 by default; subclasses may pass another life.
/// </summary>
public class LogicTempleSnailPiece : CLogicEnemy
{
	public LogicTempleSnailPiece(PiecePosition pos, ILogicBoard board) : this(pos, board, 3)
	{
	}

	protected LogicTempleSnailPiece(PiecePosition pos, ILogicBoard board, int life) : base(pos, board, life)
	{
	}
}
