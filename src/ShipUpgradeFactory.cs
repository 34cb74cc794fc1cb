/// <summary>
/// The ship upgrades. The detectors reveal hidden and super-hidden map paths.
/// </summary>
public static class ShipUpgradeFactory
{
	private class ShipUpgrade : IShipUpgrade
	{
		private string _name;

		public ShipUpgrade(string name)
		{
			_name = name;
		}

		public override string ToString()
		{
			return _name;
		}
	}

	public static readonly IShipUpgrade MysteryDetector = new ShipUpgrade("MysteryDetector");
	public static readonly IShipUpgrade SuperMysteryDetector = new ShipUpgrade("SuperMysteryDetector");
}
