/*
 * Exposes one level's setup: modifiers, start, fail and ending cutscenes, music theme, scenario
 * with flags, requirements, VIPs, and its parts, objectives, rewards and fail conditions.
 */
using System.Collections.Generic;

public interface ILevelData {
	IModifiersDefinition Modifiers{ get; }

	FungusCutscene StartCutscene{ get; }

	FungusCutscene FailCutscene{ get; }

	FungusCutscene EndingCutscene{ get; }

	EMusicTheme MusicTheme { get; }

	GameScenarioDefinition Scenario { get; }
	IChancesCollection ScenarioFlags { get; }

	List<LevelRequirement> Requirements{ get; }
	List<VipMonsterDefinition> Vips{ get; }

	string Name{ get; }
	bool IsTutorial { get; }

	
	/// <summary>
	/// Objectives, rewards and fail conditions are read by index, and each has a count property
	/// that bounds that index. Parts have no count here.
	/// </summary>
	ILevelPart GetPart(int i);
	ICondition GetObjective(int i);
	int ObjectivesCount { get; }

	IReward GetReward(int i);
	int RewardsCount { get; }

	ICondition GetFailCondition(int i);
	int FailConditionsCount { get; }
}
