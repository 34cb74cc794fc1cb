/*
 * Stores a viking's identity, XP, trait and owned upgrades as a bit set, and derives everything
 * else on demand. Its class balance comes from PartyBalance by class name, alongside the level XP
 * table and the worn hat. Level comes from XP; each stat adds the class base, per-level growth,
 * owned upgrade bonuses and the hat bonus. CanApplyUpgrade checks an upgrade, ApplyUpgrade charges
 * its gold, and ForceUpgrade sets its bit. XP changes go through SetXP, which fires the XP and
 * level events.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

// A viking: name, class and looks, XP, trait and owned upgrades (bit tier * 3 + upgrade, the attribute
// first). Level, stats and upgrades come from its class in PartyBalance; its hat adds to the stats.
[Serializable]
public class VikingData : IVikingData
{
	/// <summary>
	/// GetVikingClass matches the stored class name against these, falling back to NullVikingClass.
	/// </summary>
	private static readonly IVikingClass[] CLASSES =
	{
		CVikingParty.TankVikingClass, CVikingParty.SneakyVikingClass, CVikingParty.ShooterVikingClass,
		CVikingParty.SniperVikingClass, CVikingParty.MechanicVikingClass, CVikingParty.BerzerkerVikingClass
	};

	[SerializeField]
	private string _name;
	[SerializeField]
	private string _class;
	[SerializeField]
	private VikingColors _colors;
	/// <summary>
	/// Fields without SerializeField are skipped by Unity's serializer but kept by .NET
	/// serialization of a [Serializable] type.
	/// </summary>
	private Guid _guid;
	private int _xp;
	private int _snapXp;
	private ETrait _trait;
	private int _upgrades;
	/// <summary>
	/// The events are NonSerialized and created lazily by XpChange and LevelChanged, so a
	/// deserialized viking gets fresh, empty slots.
	/// </summary>
	[NonSerialized]
	private EventSlot<int> _onXpChange;
	[NonSerialized]
	private EventSlot<int, int> _onLevelChanged;

	public VikingData(string name, IVikingClass vikingClass, VikingColors colors)
	{
		_name = name;
		_class = vikingClass.ToString();
		_colors = colors;
		// A new Guid on each construction, including copies from a sample, so a copy is a distinct
		// viking.
		_guid = Guid.NewGuid();
	}

	// A new viking with the sample's name, class and looks.
	public VikingData(IVikingData sample) : this(sample.Name, sample.GetVikingClass(), (VikingColors)sample.Colors)
	{
	}

	public string Name { get { return _name; } }
	public Guid GUID { get { return _guid; } }
	public IVikingColors Colors { get { return _colors; } }
	public int XP { get { return _xp; } }
	public int UpgradesBits { get { return _upgrades; } }
	public ETrait TraitType { get { return _trait; } }

	public IEventRegister<int> OnXpChange { get { return XpChange; } }
	public IEventRegister<int, int> OnLevelChanged { get { return LevelChanged; } }

	private EventSlot<int> XpChange { get { return _onXpChange ?? (_onXpChange = new EventSlot<int>()); } }
	private EventSlot<int, int> LevelChanged { get { return _onLevelChanged ?? (_onLevelChanged = new EventSlot<int, int>()); } }

	private VikingClassData Balance { get { return PartyBalance.Instance.Class(_class); } }

	private IHat WornHat { get { return HatManager.MyHat(this); } }

	public IVikingClass GetVikingClass()
	{
		return Array.Find(CLASSES, vikingClass => vikingClass.ToString() == _class) ?? CVikingParty.NullVikingClass;
	}

	public void ApplyTrait(ETrait trait)
	{
		_trait = trait;
	}

	public int LevelEval(int xp)
	{
		var levels = PartyBalance.Instance.LevelXp;
		int level = 0;
		// The level is the number of leading thresholds reached: with thresholds 0, 100 and 250,
		// XP 120 gives level 2, and XP below the first threshold gives 0.
		while (level < levels.Count && xp >= levels[level])
		{
			level++;
		}
		return level;
	}

	// The part of the way from the level's XP to the next level's; 1 at the last level.
	public float LevelProgressionEval(int xp)
	{
		var levels = PartyBalance.Instance.LevelXp;
		int level = LevelEval(xp);
		if (level >= levels.Count)
		{
			return 1f;
		}
		// With thresholds 0, 100 and 250 and XP 160, the level is 2 and the result is
		// (160−100)/(250−100) = 0.4.
		return (float)(xp - levels[level - 1]) / (levels[level] - levels[level - 1]);
	}

	public int CalculateLevel()
	{
		return LevelEval(_xp);
	}

	public float CalculateLevelProgression()
	{
		return LevelProgressionEval(_xp);
	}

	public int CalculateMaxLife()
	{
		return Stat(Balance.Life, Balance.LifePerLevel, upgrade => upgrade.LifeBonus) + WornHat.LifeBonus;
	}

	public int CalculateMaxEnergy()
	{
		return Stat(Balance.Energy, Balance.EnergyPerLevel, upgrade => upgrade.EnergyBonus) + WornHat.EnergyBonus;
	}

	public int CalculateAttackPower()
	{
		return Stat(Balance.Attack, Balance.AttackPerLevel, upgrade => upgrade.AttackBonus) + WornHat.AttackBonus;
	}

	private int Stat(int value, int perLevel, Func<IVikingUpgrade, int> bonus)
	{
		// Level 1 adds no growth: base 10, 2 per level, level 3 and a +1 upgrade give 10+4+1 = 15.
		return value + perLevel * (CalculateLevel() - 1) + GetOwnedUpgrades().Sum(bonus);
	}

	public float CalculateGoldBonus()
	{
		return Balance.GoldBonus + WornHat.GoldBonus;
	}

	public float CalculateFuelBonus()
	{
		return Balance.FuelBonus + WornHat.FuelBonus;
	}

	// One credit a level after the first, less the upgrades owned.
	public int CalculateUpgradeCredits()
	{
		// Level 4 with one upgrade owned leaves 2 credits; the Max keeps the result from going
		// negative.
		return Math.Max(0, CalculateLevel() - 1 - CountOwnedUpgrade());
	}

	public int CountOwnedUpgrade()
	{
		return GetOwnedUpgrades().Count();
	}

	public List<VikingUpgradeTier> GetUpgradeTiers()
	{
		return Balance.Tiers;
	}

	public VikingUpgrade Upgrade(int tier, int upgrade)
	{
		var upgrades = GetUpgradeTiers()[tier];
		// Any upgrade value other than 0 or 1 gives Option2.
		return upgrade == 0 ? upgrades.Attribute : upgrade == 1 ? upgrades.Option1 : upgrades.Option2;
	}

	public string UpgradeName(int tier, int upgrade)
	{
		return Upgrade(tier, upgrade).Name;
	}

	public bool HasUpgrade(int tier, int upgrade)
	{
		// For example, tier 1, option 2 tests bit 5 (mask 32).
		return (_upgrades & (1 << (tier * 3 + upgrade))) != 0;
	}

	public bool HasUpgrade(VikingUpgrade upgrade)
	{
		int index = Index(upgrade);
		return index >= 0 && HasUpgrade(index / 3, index % 3);
	}

	private int Index(VikingUpgrade upgrade)
	{
		int count = GetUpgradeTiers().Count * 3;
		// Compares with == and the first match wins; returns -1 when the upgrade is in none of
		// this class's tiers.
		for (int index = 0; index < count; index++)
		{
			if (Upgrade(index / 3, index % 3) == upgrade)
			{
				return index;
			}
		}
		return -1;
	}

	public IEnumerable<IVikingUpgrade> GetOwnedUpgrades()
	{
		int count = GetUpgradeTiers().Count * 3;
		// Lazy: bits are read during enumeration, so each Sum or Count walks all the tiers again.
		for (int index = 0; index < count; index++)
		{
			if (HasUpgrade(index / 3, index % 3))
			{
				yield return Upgrade(index / 3, index % 3);
			}
		}
	}

	public bool UpgradeAttributeTierIsOpen(int i)
	{
		return CalculateLevel() >= PartyBalance.Instance.AttributeTierLevels[i];
	}

	public bool UpgradeSkillTierIsOpen(int i)
	{
		return CalculateLevel() >= PartyBalance.Instance.SkillTierLevels[i];
	}

	public bool HasEnhancementSkill { get { return HasSkill(1); } }
	public bool HasReplacementSkill { get { return HasSkill(2); } }

	private bool HasSkill(int option)
	{
		// HasEnhancementSkill checks only option 1 of each tier and HasReplacementSkill only
		// option 2, and the upgrade must also be a skill.
		for (int tier = 0; tier < GetUpgradeTiers().Count; tier++)
		{
			if (HasUpgrade(tier, option) && Upgrade(tier, option).IsSkill)
			{
				return true;
			}
		}
		return false;
	}

	// A tier's two options exclude each other; the tier opens at its level.
	public EUpgradeApplyResult CanApplyUpgrade(VikingUpgrade upgrade)
	{
		int index = Index(upgrade);
		if (index < 0)
		{
			return EUpgradeApplyResult.THIS_UPGRADE_CANT_BE_APPLIED_TO_THIS_VIKING;
		}
		int tier = index / 3;
		// Starts at SUCCESS and ORs in each failing reason, so several reasons can be reported
		// together.
		var result = EUpgradeApplyResult.SUCCESS;
		if (HasUpgrade(upgrade))
		{
			result |= EUpgradeApplyResult.ALREADY_OWNED;
		}
		// An attribute (index % 3 == 0) needs its attribute tier to be open. An option needs its
		// skill tier open and the other option unowned: 3−1 gives 2, and 3−2 gives 1.
		if (index % 3 == 0 ? !UpgradeAttributeTierIsOpen(tier) : !UpgradeSkillTierIsOpen(tier) || HasUpgrade(tier, 3 - index % 3))
		{
			result |= EUpgradeApplyResult.UPGRADE_BLOCKED;
		}
		if (CalculateUpgradeCredits() <= 0)
		{
			result |= EUpgradeApplyResult.NOT_ENOUGHT_UPGRADE_POINTS;
		}
		if (upgrade.GoldCost > PartyManager.Party.Economy.Gold)
		{
			result |= EUpgradeApplyResult.NOT_ENOUGHT_MONEY;
		}
		return result;
	}

	public bool ApplyUpgrade(VikingUpgrade upgrade)
	{
		if (CanApplyUpgrade(upgrade) != EUpgradeApplyResult.SUCCESS)
		{
			return false;
		}
		// Charges gold before setting the bit; CanApplyUpgrade has already required gold of at
		// least the cost.
		PartyManager.Party.Economy.Make(new EconomyTransaction(upgrade.GoldCost, 0));
		ForceUpgrade(upgrade);
		return true;
	}

	public void ForceUpgrade(VikingUpgrade upgrade)
	{
		// Sets the bit with no checks and no payment.
		_upgrades |= 1 << Index(upgrade);
	}

	public bool RemoveUpgrade(VikingUpgrade upgrade)
	{
		bool owned = HasUpgrade(upgrade);
		// Clears the bit and reports whether it had been set.
		_upgrades &= ~(1 << Index(upgrade));
		return owned;
	}

	public void GainXP(uint xp, EXpRewardType? group, bool canAccumulateBonus, bool canShareXp = false)
	{
		// The hat multiplier applies only when canAccumulateBonus is set: 100 XP with a 0.2 bonus
		// gives 120, and the int cast truncates any fraction.
		SetXP(_xp + (int)(canAccumulateBonus ? xp * (1 + WornHat.XpBonus) : xp));
	}

	public void SnapXP()
	{
		_snapXp = _xp;
	}

	public void RevertXP()
	{
		// Restores the snapshot through SetXP, so the events fire as for any other change.
		SetXP(_snapXp);
	}

	private void SetXP(int xp)
	{
		// The level is read before and after the change. XpChange always fires, and LevelChanged
		// then gets (new, old) only when the two differ.
		int level = CalculateLevel();
		_xp = xp;
		XpChange.Trigger(_xp);
		if (CalculateLevel() != level)
		{
			LevelChanged.Trigger(CalculateLevel(), level);
		}
	}
}
