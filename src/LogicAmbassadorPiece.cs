/// <summary>
/// A logic piece that adds nothing to the base LogicPiece.
/// </summary>
public class LogicAmbassadorPiece : LogicPiece
{
	public LogicAmbassadorPiece(PiecePosition pos, ILogicBoard board) : base(pos, board)
	{
	}
}
