public class LogicGoldBushPiece : LogicPiece
{
	public LogicGoldBushPiece(PiecePosition pos, ILogicBoard board) : base(pos, board)
	{
	}

	public override bool IsGold
	{
		get { return true; }
	}

	public override void SayGoodbye()
	{
		Board.AddDrop(Position, new GoldDrop(10));
	}
}
