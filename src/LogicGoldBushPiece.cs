/// <summary>
/// Gold flower whose drop is worth 10 gold instead of 5.
/// </summary>
public class LogicGoldBushPiece : LogicGoldFlowerPiece
{
	public LogicGoldBushPiece(PiecePosition pos, ILogicBoard board) : base(pos, board, 10)
	{
	}
}
