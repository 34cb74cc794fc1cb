public class LogicRogueSnailPiece : CLogicEnemy
{
	public LogicRogueSnailPiece(PiecePosition pos, ILogicBoard board) : base(pos, board, 3)
	{
	}
}
