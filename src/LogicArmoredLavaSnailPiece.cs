/// <summary>
/// The base lava snail piece, built with the value 5.
/// </summary>
public class LogicArmoredLavaSnailPiece : LogicBaseLavaSnailPiece
{
	public LogicArmoredLavaSnailPiece(PiecePosition pos, ILogicBoard board) : base(pos, board, 5)
	{
	}
}
