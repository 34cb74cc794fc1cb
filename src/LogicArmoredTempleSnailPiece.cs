/// <summary>
/// The base temple snail piece, built with the value 5.
/// </summary>
public class LogicArmoredTempleSnailPiece : LogicTempleSnailPiece
{
	public LogicArmoredTempleSnailPiece(PiecePosition pos, ILogicBoard board) : base(pos, board, 5)
	{
	}
}
