/*
 * Slots hold references into the pool: SetViking puts a pool entry into a slot, and emptying a
 * slot leaves the pool as it is. The party bonuses are summed over the filled slots. During a
 * level, BuildViking turns a slot into a board piece and records the slot as dead when that
 * piece's life signals death, so later parts leave its cell empty until ResetLifeData clears the
 * record. Hiring charges the economy first and adds a viking only on success. The whole party is
 * saved as Base64 text, except the hire event, which is made again on first use.
 */
using System;
using System.Collections.Generic;

// The viking party: the pool of hired vikings and the five ship slots they are placed in, the economy,
// the ship and the world progression; a new game's party comes from PartyBalance. The viking classes are
// kept here; NullVikingClass is the class of an empty party slot.
[Serializable]
public class CVikingParty : IVikingParty
{
	/// <summary>
	/// Build compares classes by reference, so these instances are each class's identity; the name
	/// only feeds ToString.
	/// </summary>
	public static readonly IVikingClass ShooterVikingClass = new VikingClass("Shooter");
	public static readonly IVikingClass SneakyVikingClass = new VikingClass("Sneaky");
	public static readonly IVikingClass TankVikingClass = new VikingClass("Tank");
	public static readonly IVikingClass SniperVikingClass = new VikingClass("Sniper");
	public static readonly IVikingClass MechanicVikingClass = new VikingClass("Mechanic");
	public static readonly IVikingClass BerzerkerVikingClass = new VikingClass("Berzerker");
	public static readonly IVikingClass NullVikingClass = new VikingClass("Null");

	private class VikingClass : IVikingClass
	{
		private string _name;

		public VikingClass(string name)
		{
			_name = name;
		}

		/// <summary>
		/// Gives the default vikings their names in BuildDefault.
		/// </summary>
		public override string ToString()
		{
			return _name;
		}
	}

	private readonly List<IVikingData> _pool = new List<IVikingData>();
	/// <summary>
	/// Five fixed slots; null marks an open one.
	/// </summary>
	private readonly IVikingData[] _slots = new IVikingData[5];
	private readonly IEconomy _economy;
	private readonly Ship _ship = new Ship();
	private readonly WorldProgression _progression = new WorldProgression();
	private readonly HatCollection _hats = new HatCollection();
	private readonly Backpack _backpack = new Backpack();
	// The slots whose vikings died in the current level.
	private readonly List<int> _dead = new List<int>();
	/// <summary>
	/// Set only by AddStartingParty, to the number of starting vikings.
	/// </summary>
	private int _startingCount;
	/// <summary>
	/// Not serialized, so after loading it is null until VikingHire makes a new slot.
	/// </summary>
	[NonSerialized]
	private EventSlot<IVikingData> _onVikingHire;

	public CVikingParty(IEconomy economy)
	{
		_economy = economy;
	}

	public int PartySize { get { return _slots.Length; } }

	public int StartingCount { get { return _startingCount; } }

	public bool IsEmpty { get { return _pool.Count == 0; } }

	public List<IVikingData> Pool { get { return _pool; } }

	public IEconomy Economy { get { return _economy; } }

	public IShip Ship { get { return _ship; } }

	public IWorldProgression Progression { get { return _progression; } }

	public HatCollection Hats { get { return _hats; } }

	public IBackPack Backpack { get { return _backpack; } }

	public IEventRegister<IVikingData> OnVikingHire { get { return VikingHire; } }

	private EventSlot<IVikingData> VikingHire { get { return _onVikingHire ?? (_onVikingHire = new EventSlot<IVikingData>()); } }

	// The bonuses are the sums of the party slots' vikings' own.
	public float GoldBonus { get { return Sum(viking => viking.CalculateGoldBonus()); } }
	public float FuelBonus { get { return Sum(viking => viking.CalculateFuelBonus()); } }
	/// <summary>
	/// Hat bonuses are summed as floats and truncated toward zero once, after summing.
	/// </summary>
	public int PartyLifeBonus { get { return (int)Sum(viking => HatManager.MyHat(viking).PartyLifeBonus); } }
	public int PartyAttackBonus { get { return (int)Sum(viking => HatManager.MyHat(viking).PartyAttackBonus); } }
	public int SkillTriggerBonus { get { return (int)Sum(viking => HatManager.MyHat(viking).SkillTriggerBonus); } }

	private float Sum(Func<IVikingData, float> value)
	{
		// Open slots add nothing, so a party with no slotted vikings gives 0.
		float sum = 0;
		foreach (var viking in _slots)
		{
			if (viking != null)
			{
				sum += value(viking);
			}
		}
		return sum;
	}

	public bool Exists(Guid guid)
	{
		return GetViking(guid) != null;
	}

	public IVikingData GetViking(Guid guid)
	{
		// First pool match by GUID, or null.
		return _pool.Find(viking => viking.GUID == guid);
	}

	public void SetViking(int partyPos, int poolPos)
	{
		// Stores the pool's reference; an out-of-range slot throws IndexOutOfRangeException, an
		// out-of-range pool index ArgumentOutOfRangeException.
		_slots[partyPos] = _pool[poolPos];
	}

	public void RemoveViking(int partyPos)
	{
		_slots[partyPos] = null;
	}

	// An empty slot reads null.
	public IVikingData GetVikingData(int pos)
	{
		return _slots[pos];
	}

	public bool IsOpenSlot(int slot)
	{
		return _slots[slot] == null;
	}

	public bool IsInUse(IVikingData data)
	{
		// Found by equality against each slot, open slots included.
		return Array.IndexOf(_slots, data) >= 0;
	}

	public void AddVikingToPool(IVikingData data)
	{
		_pool.Add(data);
	}

	// The starting vikings fill the first slots.
	public void AddStartingParty(IVikingData[] datas)
	{
		_startingCount = datas.Length;
		// Each viking is appended, so its pool index is Count - 1 and datas[i] lands in slot i;
		// more than five starting vikings throws.
		for (int i = 0; i < datas.Length; i++)
		{
			AddVikingToPool(datas[i]);
			SetViking(i, _pool.Count - 1);
		}
	}

	// The party hires a new viking like the one shown, if it has the gold.
	public ITransactionResult BuyViking(IVikingData data)
	{
		var result = _economy.Make(new EconomyTransaction(PartyBalance.Instance.VikingPrice, 0));
		// On a failed transaction nothing is added and no hire event fires; the result is returned
		// either way.
		if (result.Successful)
		{
			// A new VikingData built from the shown one is hired, not the shown object itself.
			var viking = new VikingData(data);
			AddVikingToPool(viking);
			VikingHire.Trigger(viking);
		}
		return result;
	}

	public bool CanUseThork()
	{
		return _pool.Exists(viking => viking.TraitType == ETrait.THORK_TRAIT);
	}

	public void AddChangedValuesListener(IChangedValueEventListener eventListener)
	{
		// The same listener hears both gold and fuel changes.
		_economy.OnGoldValueChanged.Register(eventListener.Call);
		_economy.OnFuelValueChanged.Register(eventListener.Call);
	}

	public string Serialize()
	{
		// The whole object graph goes through BinaryAdapter, then to Base64 text.
		return Convert.ToBase64String(BinaryAdapter.Serialize(this));
	}

	public bool IsAlive(int id)
	{
		// id is a slot index, as in BuildViking.
		return !_dead.Contains(id);
	}

	public void ResetLifeData()
	{
		_dead.Clear();
	}

	public IPiece BuildViking(int id, PiecePosition pos, ILogicBoard board)
	{
		// A viking that fainted in this level is not built again in its later parts.
		if (!IsAlive(id))
		{
			return BasePieceFactory.EmptyPiece(pos, board);
		}
		// The slot must hold a viking: an open slot reads null data here.
		var piece = Build(_slots[id], pos, board);
		// The slot, not the piece, is recorded, so the mark outlives the piece and holds for every
		// later part of the level.
		piece.Life.OnDeath.Register(() => _dead.Add(id));
		return piece;
	}

	public IPiece BuildDefaultShooter(PiecePosition pos, ILogicBoard board) { return BuildDefault(ShooterVikingClass, pos, board); }
	public IPiece BuildDefaultSneaky(PiecePosition pos, ILogicBoard board) { return BuildDefault(SneakyVikingClass, pos, board); }
	public IPiece BuildDefaultTank(PiecePosition pos, ILogicBoard board) { return BuildDefault(TankVikingClass, pos, board); }
	public IPiece BuildDefaultSniper(PiecePosition pos, ILogicBoard board) { return BuildDefault(SniperVikingClass, pos, board); }
	public IPiece BuildDefaultMechanic(PiecePosition pos, ILogicBoard board) { return BuildDefault(MechanicVikingClass, pos, board); }
	public IPiece BuildDefaultBerzerker(PiecePosition pos, ILogicBoard board) { return BuildDefault(BerzerkerVikingClass, pos, board); }

	private static LogicVikingPiece BuildDefault(IVikingClass vikingClass, PiecePosition pos, ILogicBoard board)
	{
		// Default vikings are named after their class and kept out of the pool and slots, so no
		// death is recorded for them.
		return Build(new VikingData(vikingClass.ToString(), vikingClass, new VikingColors()), pos, board);
	}

	private static LogicVikingPiece Build(IVikingData data, PiecePosition pos, ILogicBoard board)
	{
		// Only the shooter class gets the subclass with the extra events; every other class, the
		// null class included, gets the base piece.
		return data.GetVikingClass() == ShooterVikingClass ? new CLogicVikingShooterPiece(data, pos, board) : new LogicVikingPiece(data, pos, board);
	}
}
