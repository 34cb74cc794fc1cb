/// <summary>
/// Melee snail built with a life of 4 rather than the default 2.
/// </summary>
public class LogicMeleeSnailArmoredPiece : LogicMeleeSnailPiece
{
	public LogicMeleeSnailArmoredPiece(PiecePosition pos, ILogicBoard board) : base(pos, board, 4)
	{
	}
}
