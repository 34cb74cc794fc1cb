public class LogicGoldBushPiece : LogicPiece
{
	public LogicGoldBushPiece(PiecePosition pos, ILogicBoard board) : base(pos, board)
	{
	}

	public override bool IsGold
	{
		get { return true; }
	}
}
