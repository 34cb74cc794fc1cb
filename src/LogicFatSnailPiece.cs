public class LogicFatSnailPiece : CLogicEnemy
{
	public LogicFatSnailPiece(PiecePosition pos, ILogicBoard board) : base(pos, board, 6)
	{
	}
}
