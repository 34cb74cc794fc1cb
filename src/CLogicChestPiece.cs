// A hit opens the chest: the health and mana chests refill the viking that opens them, the numbered ones leave gold.
public class CLogicChestPiece : LogicPiece
{
	const uint GOLD = 10;

	public CLogicChestPiece(PiecePosition pos, ILogicBoard board, int index) : base(pos, board)
	{
		Index = index;
	}

	public int Index { get; private set; }

	public override bool IsChest
	{
		get { return true; }
	}

	public override IHitResult Hit(IPiece source, IHitInfo hit)
	{
		var result = base.Hit(source, hit);
		var viking = source as ILogicVikingPiece;
		if (Life.IsAlive || viking == null)
		{
			return result;
		}
		switch (PieceUtils.ToEnum(this))
		{
			case PieceUtils.EType.CHEST_HEALTH:
				viking.Life.Heal(viking.Life.MaxLife);
				break;
			case PieceUtils.EType.CHEST_MANA:
				viking.Energy.Recover(viking.Energy.Maximum);
				break;
		}
		return result;
	}

	public override void SayGoodbye()
	{
		if (Index >= PieceUtils.Chests.IndexOf(PieceUtils.EType.CHEST0))
		{
			Board.AddDrop(Position, new GoldDrop(GOLD));
		}
	}
}
