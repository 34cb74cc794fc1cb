public class LogicPutridPiece : CLogicEnemy
{
	public LogicPutridPiece(PiecePosition pos, ILogicBoard board) : base(pos, board)
	{
	}
}
