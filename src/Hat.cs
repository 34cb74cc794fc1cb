using System;

// A hat the player owns. Name, Description and RankTextCode are text codes. ViewID is the 1-based
// model of the type in HatViewCollection (0 for the class hat).
[Serializable]
public class Hat : IHat
{
	public static class Types
	{
		public const EHatType CLASS_TEST_HAT = EHatType.VIKING;
	}

	private const uint RECYCLE_FUEL_PER_RANK = 3;

	// Each type gives one bonus, this much a rank: flat, or in percent for XP, gold and fuel.
	private static readonly int[] BONUS_PER_RANK = { 0, 0, 10, 10, 10, 1, 1, 1, 1, 1, 2, 1, 3, 1, 1, 1, 0 };

	private EHatType _type;
	private int _rank;
	private Guid _guid = Guid.NewGuid();

	public Hat(EHatType type, int rank)
	{
		_type = type;
		_rank = rank;
	}

	public EHatType Type { get { return _type; } }
	public int ID { get { return (int)_type; } }
	public int ViewID { get { return _type >= EHatType.BACOSMIC && _type <= EHatType.LOKI ? _type - EHatType.BACOSMIC + 1 : 0; } }
	public int Rank { get { return _rank; } }
	public bool HasRank { get { return _rank > 0; } }

	public Guid Onwner { get; set; }
	public Guid GUID { get { return _guid; } }

	public string Name { get { return "HAT_" + _type; } }
	public string Description { get { return "HAT_" + _type + "_DESCRIPTION&<" + BONUS_PER_RANK[(int)_type] * _rank; } }
	public string RankTextCode { get { return "HAT_RANK&<" + _rank; } }
	public uint RecycleFuelValue { get { return RECYCLE_FUEL_PER_RANK * (uint)_rank; } }

	public int LifeBonus { get { return Bonus(EHatType.BUFFALO) + Bonus(EHatType.CHEF); } }
	public int EnergyBonus { get { return Bonus(EHatType.NI); } }
	public int AttackBonus { get { return Bonus(EHatType.POWER) + Bonus(EHatType.MJOLNIR); } }
	public int SkillDamageBonus { get { return Bonus(EHatType.VOR); } }
	public int CounterHitDamage { get { return Bonus(EHatType.IRON); } }
	public float XpBonus { get { return Bonus(EHatType.BACOSMIC) / 100f; } }
	public float GoldBonus { get { return Bonus(EHatType.FORTUNE) / 100f; } }
	public float FuelBonus { get { return Bonus(EHatType.AEGIR) / 100f; } }
	public int SkillTriggerBonus { get { return Bonus(EHatType.LOKI); } }
	public int PartyLifeBonus { get { return Bonus(EHatType.FREY); } }
	public int PartyAttackBonus { get { return Bonus(EHatType.COURAGE); } }
	public int AttackBonusAfterKill { get { return Bonus(EHatType.RAGNAROK); } }

	private int Bonus(EHatType type)
	{
		return _type == type ? BONUS_PER_RANK[(int)type] * _rank : 0;
	}

	public static Hat Random(int rank)
	{
		return new Hat((EHatType)UnityEngine.Random.Range((int)EHatType.BACOSMIC, (int)EHatType.LOKI + 1), rank);
	}

	// Three hats of one type make that type one rank above the lowest; mixed types make a random one.
	public static Hat Combination(Hat h1, Hat h2, Hat h3)
	{
		var rank = Math.Min(h1.Rank, Math.Min(h2.Rank, h3.Rank)) + 1;
		if (h1.Type == h2.Type && h2.Type == h3.Type)
		{
			return new Hat(h1.Type, rank);
		}
		return Random(rank);
	}
}
