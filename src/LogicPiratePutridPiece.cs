/// <summary>
/// Putrid piece built with a life of 4 instead of 3.
/// </summary>
public class LogicPiratePutridPiece : LogicPutridPiece
{
	public LogicPiratePutridPiece(PiecePosition pos, ILogicBoard board) : base(pos, board, 4)
	{
	}
}
