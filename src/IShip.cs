/*
 * A ship holding a list of upgrades that can be acquired, checked and removed, with an XP bonus.
 */
using System.Collections.Generic;

public interface IShip {
	
	List<IShipUpgrade> Upgrades{ get; }

	bool Contains(IShipUpgrade upgrade);

	void Acquire (IShipUpgrade upgrade);

	bool Remove (IShipUpgrade upgrade);

	float XpBonus{ get; }
}
