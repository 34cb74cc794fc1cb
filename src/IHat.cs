/*
 * Declares a hat's read-only data: its type, ids and rank, owner and own Guid, text, and bonuses,
 * held as ints for flat stats and as floats for XP, gold and fuel.
 */
using System;

public interface IHat 
{
    EHatType Type { get; }
    int ID { get; }
    int ViewID { get; }
    int Rank { get; }

    /// <summary>
    /// Both the owner and the hat's own id are System.Guid values.
    /// </summary>
    System.Guid Onwner { get; }
    System.Guid GUID { get; }

    string Name { get; }
    string Description { get; }

    int LifeBonus { get; }
    int EnergyBonus { get; }
    int AttackBonus { get; }
    int SkillDamageBonus { get; }
    int CounterHitDamage { get; }

    /// <summary>
    /// These bonuses are floats, unlike the int stat bonuses above.
    /// </summary>
    float XpBonus { get; }
    float GoldBonus { get; }
    float FuelBonus { get; }

    /// <summary>
    /// Party-wide bonuses and a bonus gained after a kill.
    /// </summary>
    int SkillTriggerBonus { get; }
    int PartyLifeBonus { get; }
    int PartyAttackBonus { get; }
    int AttackBonusAfterKill { get; }

}
