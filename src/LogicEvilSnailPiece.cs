public class LogicEvilSnailPiece : CLogicEnemy
{
	public LogicEvilSnailPiece(PiecePosition pos, ILogicBoard board) : base(pos, board)
	{
	}
}
