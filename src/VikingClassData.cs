/*
 * Inspector-edited stats for one viking class, read by code only through getters. VikingData adds
 * the base to the per-level amount times (level − 1), so life 10 with 2 per level gives 14 at
 * level 3. Gold and fuel bonuses add to the hat's bonuses, and Tiers lists the upgrade tiers.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

// One viking class's balance: stats at level 1 and per level after it, gold and fuel bonuses, upgrade tiers.
[Serializable]
public class VikingClassData
{
	[SerializeField]
	private string _class;
	[SerializeField]
	private int _life;
	[SerializeField]
	private int _energy;
	[SerializeField]
	private int _attack;
	[SerializeField]
	private int _lifePerLevel;
	[SerializeField]
	private int _energyPerLevel;
	[SerializeField]
	private int _attackPerLevel;
	[SerializeField]
	private float _goldBonus;
	[SerializeField]
	private float _fuelBonus;
	[SerializeField]
	private List<VikingUpgradeTier> _tiers = new List<VikingUpgradeTier>();

	public string Class { get { return _class; } }
	public int Life { get { return _life; } }
	public int Energy { get { return _energy; } }
	public int Attack { get { return _attack; } }
	public int LifePerLevel { get { return _lifePerLevel; } }
	public int EnergyPerLevel { get { return _energyPerLevel; } }
	public int AttackPerLevel { get { return _attackPerLevel; } }
	public float GoldBonus { get { return _goldBonus; } }
	public float FuelBonus { get { return _fuelBonus; } }
	public List<VikingUpgradeTier> Tiers { get { return _tiers; } }
}
