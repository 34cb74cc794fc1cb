/*
 * Keeps an upgrade list without duplicates: Acquire adds an upgrade only when Contains reports it
 * absent, and Remove reports whether it was there. XpBonus is always zero.
 */
using System;
using System.Collections.Generic;

// The party's ship and the upgrades it owns.
[Serializable]
public class Ship : IShip
{
	private readonly List<IShipUpgrade> _upgrades = new List<IShipUpgrade>();

	public List<IShipUpgrade> Upgrades { get { return _upgrades; } }

	public float XpBonus { get { return 0f; } }

	public bool Contains(IShipUpgrade upgrade)
	{
		return _upgrades.Contains(upgrade);
	}

	public void Acquire(IShipUpgrade upgrade)
	{
		if (!Contains(upgrade))
		{
			_upgrades.Add(upgrade);
		}
	}

	public bool Remove(IShipUpgrade upgrade)
	{
		return _upgrades.Remove(upgrade);
	}
}
