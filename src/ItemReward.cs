/// <summary>
/// Puts an item in the backpack and, when there was room for it, shows it on the reward screen.
/// </summary>
public class ItemReward : IReward
{
	private IItem _item;

	public ItemReward(IItem item)
	{
		_item = item;
	}

	public void Give()
	{
		if (Backpack.Instance.GiveItem(_item))
		{
			RewardScreen.Notify(_item);
		}
	}

	public string Description { get { return "ItemReward:" + _item; } }
}
