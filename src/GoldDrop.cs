// Gold left on a cell; collecting it gives it to the party, grown by the party's gold bonus.
public class GoldDrop : IDrop
{
	readonly uint _gold;

	public GoldDrop(uint gold)
	{
		_gold = gold;
	}

	public bool IsCollected { get; private set; }

	public TransformTag.ETransformTag Tag
	{
		get { return TransformTag.ETransformTag.GOLD_COLLECTION; }
	}

	public string Name
	{
		get { return "GOLD"; }
	}

	public void Collect()
	{
		IsCollected = true;
		PartyManager.Party.Economy.GiveGold((uint)(_gold * (1 + PartyManager.Party.GoldBonus)));
	}
}
