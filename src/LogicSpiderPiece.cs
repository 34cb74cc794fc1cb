/// <summary>
/// Enemy with a life of 1 by default; subclasses may pass another life.
/// </summary>
public class LogicSpiderPiece : CLogicEnemy
{
	public LogicSpiderPiece(PiecePosition pos, ILogicBoard board) : this(pos, board, 1)
	{
	}

	protected LogicSpiderPiece(PiecePosition pos, ILogicBoard board, int life) : base(pos, board, life)
	{
	}
}
