/// <summary>
/// Gold piece with one life whose SayGoodbye leaves a gold drop at its cell: 5 by default, or the
/// amount a subclass passes.
/// </summary>
public class LogicGoldFlowerPiece : LogicPiece
{
	/// <summary>
	/// Set once at construction; being unsigned, it cannot be negative.
	/// </summary>
	readonly uint _gold;

	public LogicGoldFlowerPiece(PiecePosition pos, ILogicBoard board) : this(pos, board, 5)
	{
	}

	protected LogicGoldFlowerPiece(PiecePosition pos, ILogicBoard board, uint gold) : base(pos, board)
	{
		_gold = gold;
	}

	public override bool IsGold
	{
		get { return true; }
	}

	public override void SayGoodbye()
	{
		Board.AddDrop(Position, new GoldDrop(_gold));
	}
}
