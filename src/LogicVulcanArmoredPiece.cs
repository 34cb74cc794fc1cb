/// <summary>
/// Vulcan piece built with a life of 4 instead of 2.
/// </summary>
public class LogicVulcanArmoredPiece : LogicVulcanPiece
{
	public LogicVulcanArmoredPiece(PiecePosition pos, ILogicBoard board) : base(pos, board, 4)
	{
	}
}
