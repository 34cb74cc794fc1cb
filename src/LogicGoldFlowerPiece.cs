public class LogicGoldFlowerPiece : LogicPiece
{
	public LogicGoldFlowerPiece(PiecePosition pos, ILogicBoard board) : base(pos, board)
	{
	}

	public override bool IsGold
	{
		get { return true; }
	}
}
