/*
 * Inspector-filled list of per-rank level settings, loaded from Resources at Levels/Valhalla. Each
 * entry bundles the board balance with its caps, the modifiers, the scenario and the music theme.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ValhallaBalance : MonoBehaviour, IValhallaBalance
{
	[Serializable]
	public class LevelBalance : IValhallaLevelBalance
	{
		[SerializeField]
		private BalanceAndCap _balance = new BalanceAndCap();
		[SerializeField]
		private ModifiersDefinition _modifiers = new ModifiersDefinition();
		[SerializeField]
		private GameScenarioDefinition _scenario;
		[SerializeField]
		private EMusicTheme _musicTheme;

		public BalanceAndCap Balance { get { return _balance; } }
		public IModifiersDefinition Modifiers { get { return _modifiers; } }
		public GameScenarioDefinition Scenario { get { return _scenario; } }
		public EMusicTheme MusicTheme { get { return _musicTheme; } }
	}

	private const string DEFAULT_PATH = "Levels/Valhalla";

	[SerializeField]
	private List<LevelBalance> _ranks = new List<LevelBalance>();

	public static ValhallaBalance Default
	{
		// Loads the asset on each access; Resources.Load returns null if nothing is at the path.
		get { return Resources.Load<ValhallaBalance>(DEFAULT_PATH); }
	}

	// Rank 1 is the first entry; ranks past the list use the last one.
	public IValhallaLevelBalance GetBalance(int rank)
	{
		// Ranks 0 and below also get the first entry; rank 7 with five entries clamps 6 down to
		// index 4.
		return _ranks[Mathf.Clamp(rank - 1, 0, _ranks.Count - 1)];
	}
}
