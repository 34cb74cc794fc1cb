/// <summary>
/// A reward to show on the reward screen (a hat, an item or a ship upgrade) by its text.
/// </summary>
public class RewardInfo
{
	public RewardInfo(Hat hat)
	{
		TextCode = hat.Name;
	}

	public RewardInfo(IItem item)
	{
		TextCode = item.ToString();
	}

	public RewardInfo(IShipUpgrade upgrade)
	{
		TextCode = upgrade.ToString();
	}

	public string TextCode { get; private set; }
}
