/*
 * Describes one viking: class, colors, trait, XP and upgrades, and computes derived stats. Upgrade
 * ownership is exposed as UpgradesBits and as queries by tier and index, and it is changed through
 * apply, remove and force calls. XP is gained with an optional reward group and bonus flags, and
 * SnapXP and RevertXP form a pair.
 */
using System.Collections.Generic;
using System;

public interface IVikingData {
	
	IVikingClass GetVikingClass ();

	IVikingColors Colors { get; }

	int UpgradesBits { get; }

	int XP { get; }

	string Name { get; }

	Guid GUID { get; }

	ETrait TraitType { get; }

	void ApplyTrait (ETrait trait);

	/// <summary>
	/// These map any XP amount to a level and a progress value, separately from the viking's own
	/// XP.
	/// </summary>
	int LevelEval (int xp);

	float LevelProgressionEval (int xp);

	bool HasEnhancementSkill { get; }
	bool HasReplacementSkill { get; }

	int CalculateMaxLife ();
	int CalculateMaxEnergy ();
	int CalculateAttackPower ();
	int CalculateLevel ();
	float CalculateLevelProgression ();
	int CountOwnedUpgrade ();
	float CalculateGoldBonus ();
	float CalculateFuelBonus ();
	int CalculateUpgradeCredits ();

	IEnumerable<IVikingUpgrade> GetOwnedUpgrades();

	/// <summary>
	/// Returns an EUpgradeApplyResult instead of a bool, so callers get a result code. ApplyUpgrade
	/// and RemoveUpgrade return only success.
	/// </summary>
	EUpgradeApplyResult CanApplyUpgrade(VikingUpgrade upgrade);
	bool ApplyUpgrade (VikingUpgrade upgrade);
	bool RemoveUpgrade (VikingUpgrade upgrade);
	void ForceUpgrade (VikingUpgrade upgrade);

	bool HasUpgrade (int tier, int upgrade);
	bool HasUpgrade (VikingUpgrade upgrade);
	string UpgradeName (int tier, int upgrade);
	VikingUpgrade Upgrade(int tier, int upgrade);
	bool UpgradeSkillTierIsOpen (int i);
	bool UpgradeAttributeTierIsOpen(int i);

	List<VikingUpgradeTier> GetUpgradeTiers();

	/// <summary>
	/// The group is nullable, so XP can be given with no reward group, and canShareXp defaults to
	/// false.
	/// </summary>
	void GainXP (uint xp, EXpRewardType? group, bool canAccumulateBonus, bool canShareXp = false);
	IEventRegister<int> OnXpChange { get; }
	IEventRegister<int, int> OnLevelChanged {get;}
	
	void SnapXP ();
	void RevertXP ();
}
