/*
 * Holds a level's configuration as serialized fields on a MonoBehaviour and exposes them through
 * read-only properties. BuildLevelData wraps the component in a LevelCapsule so a Level can run
 * from it. The list properties return the serialized lists themselves, so changes made through
 * them alter this component's data.
 */
using System.Collections.Generic;
using UnityEngine;

public class LevelInstance : MonoBehaviour, ILevelProvider {

	[SerializeField]
	private ModifiersDefinition _modifiers;

	[SerializeField]
	private bool _tutorial;
	
	[SerializeField]
	private GameScenarioDefinition _scenario;

	[SerializeField]
	private EMusicTheme _musicTheme;

	[SerializeField]
	private FungusCutscene _entryCutscene;
	[SerializeField]
	private FungusCutscene _winCutscene;
	[SerializeField]
	private FungusCutscene _failCutscene;

	/// <summary>
	/// Initialised here so the properties return an empty list rather than null on a newly
	/// constructed component.
	/// </summary>
	[SerializeField]
	private List<LevelGoalData> _goals = new List<LevelGoalData>();

	[SerializeField]
	private List<LevelRewardData> _rewards = new List<LevelRewardData>();
	[SerializeField]
	private List<LevelRewardData> _retryRewards = new List<LevelRewardData>();

	[SerializeField]
	private ModifiersDefinition _modifier = new ModifiersDefinition();

	[SerializeField]
	private List<LevelFailConditionData> _failConditions = new List<LevelFailConditionData>();

	[SerializeField]
	private List<LevelPartData> _parts = new List<LevelPartData>();
	
	[SerializeField]
	private List<LevelRequirement> _requirements = new List<LevelRequirement>();

	[SerializeField]
	private List<VipMonsterDefinition> _vipMonsters = new List<VipMonsterDefinition>();

	[SerializeField]
	private List<ScenarioFlagWeight> _flagsChances = new List<ScenarioFlagWeight>();

	public bool IsTutorial {
		get {
			return _tutorial;
		}
	}

	public GameScenarioDefinition Scenario { get { return _scenario; } }

	public EMusicTheme MusicTheme { get { return _musicTheme; } }

	/// <summary>
	/// Builds a new FlagChances over the weight list on every read.
	/// </summary>
	public IChancesCollection ScenarioFlags {
		get {
			return new FlagChances(_flagsChances);
		}
	}

	/// <summary>
	/// Appends a fixed suffix to the GameObject name, so an object named Level01 yields
	/// Level01Description.
	/// </summary>
	public string CodeDescription {
		get {
			return name + "Description";
		}
	}

	public List<LevelRequirement> Requirements {
		get {
			return _requirements;
		}
	}

	public List<LevelRewardData> Rewards {
		get {
			return _rewards;
		}
	}

	public List<LevelRewardData> RetryRewards {
		get {
			return _retryRewards;
		}
	}

	/// <summary>
	/// Objectives and Goals both return the same _goals list.
	/// </summary>
	public List<LevelGoalData> Objectives {
		get {
			return _goals;
		}
	}

	public List<LevelFailConditionData> FailConditions {
		get {
			return _failConditions;
		}
	}

	/// <summary>
	/// Returns the same fixed text for every level.
	/// </summary>
	public string GameMode {
		get {
			return "<Game Mode>";
		}
	}

	public IModifiersDefinition Modifiers {
		get {
			return _modifiers;
		}
	}

	public List<LevelPartData> Parts {
		get {
			return _parts;
		}
	}

	public List<LevelGoalData> Goals { 
		get {
			return _goals;
		} 
	}

	public FungusCutscene EntryCutscene {
		get {
			return _entryCutscene;
		}
	}

	public FungusCutscene WinCutscene {
		get {
			return _winCutscene;
		}
	}

	public FungusCutscene FailCutscene {
		get {
			return _failCutscene;
		}
	}

	public List<VipMonsterDefinition> VipsMonsters {
		get {
			return _vipMonsters;
		}
	}

	/// <summary>
	/// Each call creates a new LevelCapsule bound to this component; the capsule reads the fields
	/// on every access, so later changes show through it.
	/// </summary>
	public ILevelData BuildLevelData() {
		return new LevelCapsule(this);
	}
}
