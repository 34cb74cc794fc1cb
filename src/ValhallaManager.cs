/*
 * Loads the cleared-rank list lazily from one save file on first use and keeps it in memory.
 * ClearRank and RemoveRankClear write the whole list back only when they change it. The nested
 * provider turns a balance and a rank into the level data for that rank.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The Valhalla ranks the player has cleared, saved in one file. MaxRank is the highest cleared
/// rank, 0 when none is.
/// </summary>
public static class ValhallaManager
{
	private const string CLEARED_FILE = "vc.svd";

	private static List<int> _cleared;

	private static List<int> Cleared
	{
		get
		{
			if (_cleared == null)
			{
				// LoadOrNew means a missing file starts an empty list; after the first load, the
				// cached list is used.
				_cleared = PersistencyAdapter.Current.LoadOrNew<List<int>>(CLEARED_FILE);
			}
			return _cleared;
		}
	}

	public static int MaxRank
	{
		get
		{
			// Starts at 0, so no cleared ranks gives 0, and [2,5,3] gives 5.
			int max = 0;
			foreach (var rank in Cleared)
			{
				max = Mathf.Max(max, rank);
			}
			return max;
		}
	}

	public static bool RankIsCleared(int rank)
	{
		return Cleared.Contains(rank);
	}

	public static void ClearRank(int rank)
	{
		// Clearing a rank already in the list adds nothing and skips the save.
		if (!Cleared.Contains(rank))
		{
			Cleared.Add(rank);
			PersistencyAdapter.Current.Save(CLEARED_FILE, Cleared);
		}
	}

	public static void RemoveRankClear(int rank)
	{
		// Remove returns false for a rank that is not in the list, so nothing is saved then.
		if (Cleared.Remove(rank))
		{
			PersistencyAdapter.Current.Save(CLEARED_FILE, Cleared);
		}
	}

	public static void DebugState()
	{
		Debug.Log("Valhalla cleared ranks: [" + string.Join(",", Cleared) + "] max " + MaxRank);
	}

	/// <summary>
	/// Builds the level of one rank from the balance of that rank: a single part laid out by the
	/// rank's balance, with its modifiers, scenario and music, won by clearing the part once, for
	/// gold that grows with the rank.
	/// </summary>
	public class ValhallaLevelProvider : ILevelProvider
	{
		private IValhallaBalance _balance;
		private int _rank;

		public ValhallaLevelProvider(IValhallaBalance balance, int rank)
		{
			_balance = balance;
			_rank = rank;
		}

		public ILevelData BuildLevelData()
		{
			// Builds new level data on each call, from the balance for this rank.
			return new ValhallaLevelData(_balance.GetBalance(_rank), _rank);
		}

		private class ValhallaLevelData : BaseLevelCapsule
		{
			private const int GOLD_PER_RANK = 50;

			private IValhallaLevelBalance _balance;
			private int _rank;
			private string _name;
			private LevelPartData _part;

			public ValhallaLevelData(IValhallaLevelBalance balance, int rank)
			{
				_balance = balance;
				_rank = rank;
				// For example, rank 3 is named Valhalla3.
				_name = "Valhalla" + rank;
				// This single part backs both GetPartDefinition and ScenarioFlags.
				_part = new LevelPartData(balance.Balance, balance.Scenario);
			}

			public override bool IsTutorial { get { return false; } }
			/// <summary>
			/// Every index gives the same objective: advance one part.
			/// </summary>
			public override ICondition GetObjective(int i) { return new AdvancePartsCondition(1); }
			public override int ObjectivesCount { get { return 1; } }
			/// <summary>
			/// Gold is 50 times the rank, so rank 4 pays 200; the uint cast assumes a non-negative
			/// rank.
			/// </summary>
			public override IReward GetReward(int i) { return new GoldReward((uint)(GOLD_PER_RANK * _rank)); }
			public override int RewardsCount { get { return 1; } }
			/// <summary>
			/// FailConditionsCount is 0, so any request for a fail condition throws.
			/// </summary>
			public override ICondition GetFailCondition(int i) { throw new System.ArgumentOutOfRangeException("i"); }
			public override int FailConditionsCount { get { return 0; } }
			protected override ILevelPart GetPartDefinition(int i) { return _part; }
			protected override int PartCount { get { return 1; } }
			public override IModifiersDefinition Modifiers { get { return _balance.Modifiers; } }
			public override EMusicTheme MusicTheme { get { return _balance.MusicTheme; } }
			public override GameScenarioDefinition Scenario { get { return _balance.Scenario; } }
			public override IChancesCollection ScenarioFlags { get { return _part.ScenarioFlags; } }
			public override string Name { get { return _name; } }
			public override FungusCutscene StartCutscene { get { return null; } }
			public override FungusCutscene EndingCutscene { get { return null; } }
			public override FungusCutscene FailCutscene { get { return null; } }
			/// <summary>
			/// Returns new empty lists on each call, so callers share no list.
			/// </summary>
			public override List<LevelRequirement> Requirements { get { return new List<LevelRequirement>(); } }
			public override List<VipMonsterDefinition> Vips { get { return new List<VipMonsterDefinition>(); } }
		}
	}
}
