/// <summary>
/// Fits the ship with an upgrade, asks for a save and shows it on the reward screen.
/// </summary>
public class ShipUpgradeReward : IReward
{
	private IShipUpgrade _upgrade;

	public ShipUpgradeReward(IShipUpgrade upgrade)
	{
		_upgrade = upgrade;
	}

	public void Give()
	{
		PartyManager.Party.Ship.Acquire(_upgrade);
		PartyManager.RequestSave();
		RewardScreen.Notify(_upgrade);
	}

	public string Description { get { return "ShipUpgradeReward:" + _upgrade; } }
}
