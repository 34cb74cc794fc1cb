/// <summary>
/// Gives the party a random hat of a rank and shows it on the reward screen.
/// </summary>
public class HatReward : IReward
{
	private int _rank;

	public HatReward(int rank)
	{
		_rank = rank;
	}

	public void Give()
	{
		var hat = Hat.Random(_rank);
		HatManager.Add(hat);
		RewardScreen.Notify(hat);
	}

	public string Description { get { return "HatReward:" + _rank; } }
}
