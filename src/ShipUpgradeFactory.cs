using System;
using System.Runtime.Serialization;

/// <summary>
/// The ship upgrades. The detectors reveal hidden and super-hidden map paths.
/// </summary>
public static class ShipUpgradeFactory
{
	[Serializable]
	private class ShipUpgrade : IShipUpgrade, IObjectReference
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

		// A loaded upgrade is the factory's instance of that name.
		public object GetRealObject(StreamingContext context)
		{
			return Array.Find(new[] { MysteryDetector, SuperMysteryDetector }, upgrade => upgrade.ToString() == _name);
		}
	}

	public static readonly IShipUpgrade MysteryDetector = new ShipUpgrade("MysteryDetector");
	public static readonly IShipUpgrade SuperMysteryDetector = new ShipUpgrade("SuperMysteryDetector");
}
