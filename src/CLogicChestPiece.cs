public class CLogicChestPiece : LogicPiece
{
	public CLogicChestPiece(PiecePosition pos, ILogicBoard board, int index) : base(pos, board)
	{
		Index = index;
	}

	public int Index { get; private set; }

	public override bool IsChest
	{
		get { return true; }
	}
}
