public class LogicSpiderPiece : CLogicEnemy
{
	public LogicSpiderPiece(PiecePosition pos, ILogicBoard board) : base(pos, board)
	{
	}
}
