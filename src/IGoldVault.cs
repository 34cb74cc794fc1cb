using UnityEngine;

/// <summary>
/// Declares gold amount and maximum as ulong, with gold given as uint.
/// </summary>
public interface IGoldVault {

	ulong Gold { get; }
	ulong MaxGold { get; }

	void GiveGold (uint gold);
}
