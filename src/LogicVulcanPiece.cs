public class LogicVulcanPiece : CLogicEnemy
{
	public LogicVulcanPiece(PiecePosition pos, ILogicBoard board) : base(pos, board)
	{
	}
}
