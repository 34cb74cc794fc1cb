/// <summary>
/// An upgrade with life, energy and attack bonuses, a name, a gold cost and a skill flag.
/// </summary>
public interface IVikingUpgrade
{
	int LifeBonus { get; }
	int EnergyBonus { get; }
	int AttackBonus { get; }

	string Name { get; }

	uint GoldCost { get; }

	bool IsSkill { get; }
}
