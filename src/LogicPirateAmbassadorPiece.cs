public class LogicPirateAmbassadorPiece : LogicAmbassadorPiece
{
	public LogicPirateAmbassadorPiece(PiecePosition pos, ILogicBoard board) : base(pos, board)
	{
	}
}
