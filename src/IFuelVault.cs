/*
 * Declares fuel amount and maximum as ulong, with fuel given as uint.
 */
using UnityEngine;

public interface IFuelVault
{
	ulong Fuel { get; }
	ulong MaxFuel { get; }
	void GiveFuel (uint fuel);
}
