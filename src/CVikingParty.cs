using System;
using System.Collections.Generic;

// The viking party: the pool of hired vikings and the five ship slots they are placed in; a new game's
// party is empty. The viking classes are kept here; NullVikingClass is the class of an empty party slot.
public class CVikingParty : IVikingParty
{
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

		public override string ToString()
		{
			return _name;
		}
	}

	private readonly List<IVikingData> _pool = new List<IVikingData>();
	private readonly IVikingData[] _slots = new IVikingData[5];
	private readonly EventSlot<IVikingData> _onVikingHire = new EventSlot<IVikingData>();

	public int PartySize { get { return _slots.Length; } }

	public List<IVikingData> Pool { get { return _pool; } }

	public IEventRegister<IVikingData> OnVikingHire { get { return _onVikingHire; } }

	public bool Exists(Guid guid)
	{
		return GetViking(guid) != null;
	}

	public IVikingData GetViking(Guid guid)
	{
		return _pool.Find(viking => viking.GUID == guid);
	}

	public void SetViking(int partyPos, int poolPos)
	{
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

	public bool IsInUse(IVikingData data)
	{
		return Array.IndexOf(_slots, data) >= 0;
	}

	public void AddVikingToPool(IVikingData data)
	{
		_pool.Add(data);
	}

	public int StartingCount { get { throw new NotImplementedException("party"); } }
	public bool IsEmpty { get { throw new NotImplementedException("party"); } }
	public float GoldBonus { get { throw new NotImplementedException("party"); } }
	public float FuelBonus { get { throw new NotImplementedException("party"); } }
	public IShip Ship { get { throw new NotImplementedException("party"); } }
	public int PartyLifeBonus { get { throw new NotImplementedException("party"); } }
	public int PartyAttackBonus { get { throw new NotImplementedException("party"); } }
	public IEconomy Economy { get { throw new NotImplementedException("party"); } }
	public IWorldProgression Progression { get { throw new NotImplementedException("party"); } }
	public IPiece BuildViking(int id, PiecePosition pos, ILogicBoard board) { throw new NotImplementedException("party"); }
	public void AddStartingParty(IVikingData[] datas) { throw new NotImplementedException("party"); }
	public ITransactionResult BuyViking(IVikingData data) { throw new NotImplementedException("party"); }
	public bool CanUseThork() { throw new NotImplementedException("party"); }
	public bool IsAlive(int id) { throw new NotImplementedException("party"); }
	public void ResetLifeData() { throw new NotImplementedException("party"); }
	public void AddChangedValuesListener(IChangedValueEventListener eventListener) { throw new NotImplementedException("party"); }
	public string Serialize() { throw new NotImplementedException("party"); }
	public IPiece BuildDefaultShooter(PiecePosition pos, ILogicBoard board) { throw new NotImplementedException("party"); }
	public IPiece BuildDefaultSneaky(PiecePosition pos, ILogicBoard board) { throw new NotImplementedException("party"); }
	public IPiece BuildDefaultTank(PiecePosition pos, ILogicBoard board) { throw new NotImplementedException("party"); }
	public IPiece BuildDefaultSniper(PiecePosition pos, ILogicBoard board) { throw new NotImplementedException("party"); }
	public IPiece BuildDefaultMechanic(PiecePosition pos, ILogicBoard board) { throw new NotImplementedException("party"); }
	public IPiece BuildDefaultBerzerker(PiecePosition pos, ILogicBoard board) { throw new NotImplementedException("party"); }
	public bool IsOpenSlot(int slot) { throw new NotImplementedException("party"); }
}
