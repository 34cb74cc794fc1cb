/// <summary>
/// Melee snail built with a life of 3 instead of 2.
/// </summary>
public class LogicPirateMeleeSnailPiece : LogicMeleeSnailPiece
{
	public LogicPirateMeleeSnailPiece(PiecePosition pos, ILogicBoard board) : base(pos, board, 3)
	{
	}
}
