public class LogicCursedChestPiece : CLogicEnemy
{
	public LogicCursedChestPiece(PiecePosition pos, ILogicBoard board) : base(pos, board, 3)
	{
	}
}
