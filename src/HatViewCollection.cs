using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The collection of hats in a character.
/// </summary>
public class HatViewCollection : MonoBehaviour {

	[SerializeField]
	private List<GameObject> _hats;
	[SerializeField]
	private GameObject _shooterHat, _tankHat, _sneakyHat, _sniperHat, _berserkerHat, _valkyrieHat;

	/// <summary>
	/// Gets the hat gameObject representation.
	/// </summary>
	/// <returns>The hat.</returns>
	/// <param name="hat">Hat definition.</param>
	public GameObject GetHat (Hat hat) {
		return GetHat (hat, null);
	}

	/// <summary>
	/// Gets the hat gameObject representation.
	/// </summary>
	/// <returns>The hat.</returns>
	/// <param name="hat">Hat definition.</param>
	public GameObject GetHat (Hat hat, IVikingClass vikingClass) {
		// ViewID is one-based; 0 or less, or past the list, falls through to the class-hat lookup.
		int index = hat.ViewID - 1;
		GameObject found = null;

		// First search in the general case
		if (index >= 0 && index < _hats.Count) {
			// A valid ViewID always wins, even for class test hats.
			found = _hats [index];
		} else if (hat.Type == Hat.Types.CLASS_TEST_HAT && vikingClass != null) {
			// No definition found but the hat is a class hat...
			if (CVikingParty.SneakyVikingClass.Equals (vikingClass))
				found = _sneakyHat;
			else if (CVikingParty.TankVikingClass.Equals (vikingClass))
				found = _tankHat;
			else if (CVikingParty.SniperVikingClass.Equals (vikingClass))
				found = _sniperHat;
			else if (CVikingParty.ShooterVikingClass.Equals (vikingClass))
				found = _shooterHat;
			else if (CVikingParty.MechanicVikingClass.Equals (vikingClass))
				found = _valkyrieHat;
			else if (CVikingParty.BerzerkerVikingClass.Equals (vikingClass))
				found = _berserkerHat;
		}

		// Null when nothing matches, including a class test hat asked for with no class given.
		return found;
	}
}
