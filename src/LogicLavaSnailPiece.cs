/// <summary>
/// Lava snail built with a life of 3; all its behavior comes from its base.
/// </summary>
public class LogicLavaSnailPiece : LogicBaseLavaSnailPiece
{
	public LogicLavaSnailPiece(PiecePosition pos, ILogicBoard board) : base(pos, board, 3)
	{
	}
}
