/*
 * Abstract base for level data sources: subclasses supply counts and indexed getters for
 * objectives, rewards, fail conditions and parts, plus level settings, and the base implements
 * ILevelData.GetPart by walking the parts in list order.
 */
using System;
using System.Collections.Generic;

public abstract class BaseLevelCapsule : ILevelData {
	public abstract bool IsTutorial { get; }
	
	public abstract ICondition GetObjective(int i);
	public abstract int ObjectivesCount { get; }

	public abstract IReward GetReward(int i);
	public abstract int RewardsCount { get; }

	public abstract ICondition GetFailCondition(int i);
	public abstract int FailConditionsCount { get; }

	protected abstract ILevelPart GetPartDefinition( int i );
	protected abstract int PartCount { get; }

	/// <summary>
	/// Expects parts sorted by ascending Index and returns the exact match, else the last part
	/// below partID: with Indexes 0, 3, 5, partID 4 gives the part at 3 and partID 9 gives the part
	/// at 5, while a partID below the first Index or an empty list gives a new LevelPartData.
	/// </summary>
	ILevelPart ILevelData.GetPart( int partID ) {
		for ( var i = 0; i < PartCount; ++i ) {
			var part = GetPartDefinition(i);
			if ( partID == part.Index ) {
				return part;
			} else if ( partID < part.Index ) {
				return i > 0 ? GetPartDefinition( i - 1 ) : new LevelPartData();
			}
		}
		return PartCount > 0 ? GetPartDefinition(PartCount - 1) : new LevelPartData();
	}

	public abstract IModifiersDefinition Modifiers { get; }

	public abstract EMusicTheme MusicTheme { get; }

	public abstract GameScenarioDefinition Scenario { get; }

	public abstract IChancesCollection ScenarioFlags { get; }

	public abstract string Name { get; }

	public abstract FungusCutscene StartCutscene { get; }
	
	public abstract FungusCutscene EndingCutscene { get; }
	
	public abstract FungusCutscene FailCutscene { get; }

	public abstract List<LevelRequirement> Requirements { get; }

	public abstract List<VipMonsterDefinition> Vips { get; }
}
