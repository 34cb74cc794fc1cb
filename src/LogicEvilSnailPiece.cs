public class LogicEvilSnailPiece : CLogicEnemy
{
	public LogicEvilSnailPiece(PiecePosition pos, ILogicBoard board) : this(pos, board, 3)
	{
	}

	protected LogicEvilSnailPiece(PiecePosition pos, ILogicBoard board, int life) : base(pos, board, life)
	{
	}
}
