public class LogicPutridPiece : CLogicEnemy
{
	public LogicPutridPiece(PiecePosition pos, ILogicBoard board) : this(pos, board, 3)
	{
	}

	protected LogicPutridPiece(PiecePosition pos, ILogicBoard board, int life) : base(pos, board, life)
	{
	}
}
