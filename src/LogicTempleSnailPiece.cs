public class LogicTempleSnailPiece : CLogicEnemy
{
	public LogicTempleSnailPiece(PiecePosition pos, ILogicBoard board) : base(pos, board)
	{
	}
}
