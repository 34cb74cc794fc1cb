public class LogicVulcanPiece : CLogicEnemy
{
	public LogicVulcanPiece(PiecePosition pos, ILogicBoard board) : this(pos, board, 2)
	{
	}

	protected LogicVulcanPiece(PiecePosition pos, ILogicBoard board, int life) : base(pos, board, life)
	{
	}
}
