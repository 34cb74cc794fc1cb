using System;
using UnityEngine;

/// <summary>
/// One upgrade a viking can buy: attribute bonuses, or a skill with a mana cost.
/// </summary>
[Serializable]
public class VikingUpgrade : IVikingSkillUpgrade
{
	[SerializeField]
	private string _name;
	[SerializeField]
	private int _lifeBonus;
	[SerializeField]
	private int _energyBonus;
	[SerializeField]
	private int _attackBonus;
	[SerializeField]
	private uint _goldCost;
	[SerializeField]
	private bool _isSkill;
	[SerializeField]
	private int _manaCost;

	public string Name { get { return _name; } }
	public int LifeBonus { get { return _lifeBonus; } }
	public int EnergyBonus { get { return _energyBonus; } }
	public int AttackBonus { get { return _attackBonus; } }
	public uint GoldCost { get { return _goldCost; } }
	public bool IsSkill { get { return _isSkill; } }
	public int ManaCost { get { return _manaCost; } }
}
