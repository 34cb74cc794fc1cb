public class LogicTreasureSnailPiece : CLogicEnemy
{
	public LogicTreasureSnailPiece(PiecePosition pos, ILogicBoard board) : base(pos, board, 2)
	{
	}
}
