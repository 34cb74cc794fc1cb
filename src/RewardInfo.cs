/// <summary>
/// A reward to show on the reward screen: a hat, an item or a ship upgrade, and its text.
/// </summary>
public class RewardInfo
{
	public RewardInfo(Hat hat)
	{
		Reward = hat;
		TextCode = hat.Name;
	}

	public RewardInfo(IItem item)
	{
		Reward = item;
		TextCode = item.ToString();
	}

	public RewardInfo(IShipUpgrade upgrade)
	{
		Reward = upgrade;
		TextCode = upgrade.ToString();
	}

	public object Reward { get; private set; }
	public string TextCode { get; private set; }
}
