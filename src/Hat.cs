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
	public string Description { get { return "HAT_" + _type + "_DESCRIPTION"; } }
	public string RankTextCode { get { return "HAT_RANK&<" + _rank; } }
	public uint RecycleFuelValue { get { return RECYCLE_FUEL_PER_RANK * (uint)_rank; } }

	public int LifeBonus { get { throw new NotImplementedException("hat bonuses"); } }
	public int EnergyBonus { get { throw new NotImplementedException("hat bonuses"); } }
	public int AttackBonus { get { throw new NotImplementedException("hat bonuses"); } }
	public int SkillDamageBonus { get { throw new NotImplementedException("hat bonuses"); } }
	public int CounterHitDamage { get { throw new NotImplementedException("hat bonuses"); } }
	public float XpBonus { get { throw new NotImplementedException("hat bonuses"); } }
	public float GoldBonus { get { throw new NotImplementedException("hat bonuses"); } }
	public float FuelBonus { get { throw new NotImplementedException("hat bonuses"); } }
	public int SkillTriggerBonus { get { throw new NotImplementedException("hat bonuses"); } }
	public int PartyLifeBonus { get { throw new NotImplementedException("hat bonuses"); } }
	public int PartyAttackBonus { get { throw new NotImplementedException("hat bonuses"); } }
	public int AttackBonusAfterKill { get { throw new NotImplementedException("hat bonuses"); } }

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
