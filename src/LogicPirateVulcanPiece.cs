/// <summary>
/// Vulcan piece built with a life of 3 instead of 2.
/// </summary>
public class LogicPirateVulcanPiece : LogicVulcanPiece
{
	public LogicPirateVulcanPiece(PiecePosition pos, ILogicBoard board) : base(pos, board, 3)
	{
	}
}
