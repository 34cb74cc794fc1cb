public class LogicToxicSpiderPiece : LogicSpiderPiece
{
	public LogicToxicSpiderPiece(PiecePosition pos, ILogicBoard board) : base(pos, board, 2)
	{
	}
}
