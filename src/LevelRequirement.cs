using System;
using UnityEngine;

/// <summary>
/// A viking the level needs in the party, by name.
/// </summary>
[Serializable]
public class LevelRequirement {
	[SerializeField]
	private string _vikingName;

	public bool IsMetBy(IVikingData viking) {
		return viking != null && viking.Name == _vikingName;
	}
}
