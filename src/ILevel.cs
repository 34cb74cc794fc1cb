/*
 * Declares a level definition: modifiers, rewards, objectives and fail conditions, requirements,
 * vips, music, scenario and flags, parts by index and cutscenes, with Start, Complete, Finish and
 * Reset calls.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Also extends IOldPieceFactory, so a level serves as that factory too.
/// </summary>
public interface ILevel : IOldPieceFactory {

	IModifiersDefinition Modifiers {get;}

	IRewardCollection Rewards {get;} 
    IConditionsCollection Objectives { get; }
    /// <summary>
    /// Fail conditions use the same IConditionsCollection type as the objectives.
    /// </summary>
    IConditionsCollection FailConditions { get; }
	List<LevelRequirement> Requirements {get;}
	List<VipMonsterDefinition> Vips {get;}
	EMusicTheme MusicTheme { get; }

	GameScenarioDefinition Scenario { get; }
	IChancesCollection ScenarioFlags { get; }
    ILevelEvents Events { get; }

	ILevelPart GetPart (int part);
	FungusCutscene StartCutscene {get;}
	FungusCutscene EndingCutscene {get;}
	FungusCutscene FailCutscene {get;}
	bool IsTutorial {get;}
	string Name {get;}
	void Finish();
	/// <summary>
	/// Start takes the IRun that conditions and fail conditions receive in their Init calls.
	/// </summary>
	void Start(IRun run);
	void Complete();
	void Reset ();
}
