/// <summary>
/// The base moon snail piece, built with the value 5.
/// </summary>
public class LogicArmoredMoonSnailPiece : LogicMoonSnailPiece
{
	public LogicArmoredMoonSnailPiece(PiecePosition pos, ILogicBoard board) : base(pos, board, 5)
	{
	}
}
