public class LogicDummyPiece : LogicPiece
{
	public LogicDummyPiece(PiecePosition pos, ILogicBoard board) : base(pos, board)
	{
	}
}
