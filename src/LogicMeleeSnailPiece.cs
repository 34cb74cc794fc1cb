public class LogicMeleeSnailPiece : CLogicEnemy
{
	public LogicMeleeSnailPiece(PiecePosition pos, ILogicBoard board) : base(pos, board)
	{
	}
}
