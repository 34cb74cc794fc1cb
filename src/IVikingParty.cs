/*
 * Manages the viking roster: a pool of vikings, party slots filled from it, bonuses, the ship, the
 * economy and world progression. Vikings are looked up by GUID or position, built as board pieces,
 * bought through a transaction result, and added to the pool. Default pieces can be built for six
 * roles, and the party can be serialized.
 */
using System.Collections.Generic;
using System;

public interface IVikingParty {

	int StartingCount { get; }
	int PartySize { get; }

	bool IsEmpty { get; }

	List<IVikingData> Pool { get; }

	float GoldBonus { get; }

	float FuelBonus { get; }

	IShip Ship { get; }

	int PartyLifeBonus { get; }
	int PartyAttackBonus { get; }
	int SkillTriggerBonus { get; }

	IEconomy Economy { get; }
	IWorldProgression Progression { get; }

	IEventRegister<IVikingData> OnVikingHire { get; }

	bool Exists (Guid guid);
	IVikingData GetViking (Guid guid);
	/// <summary>
	/// Builds the board piece for the given id at pos on the board.
	/// </summary>
	IPiece BuildViking (int id, PiecePosition pos, ILogicBoard board);

	/// <summary>
	/// Takes a party slot and a pool index, placing that pool entry into the party.
	/// </summary>
	void SetViking (int partyPos, int poolPos);

	void RemoveViking(int partyPos);

	/// <summary>
	/// Reads viking data by position, while GetViking reads it by GUID.
	/// </summary>
	IVikingData GetVikingData (int pos);

	void AddStartingParty (IVikingData[] datas);

	ITransactionResult BuyViking (IVikingData data);

	bool IsInUse (IVikingData data);

	bool CanUseThork ();

	void AddVikingToPool(IVikingData data);

	bool IsAlive(int id);

	void ResetLifeData ();

	void AddChangedValuesListener(IChangedValueEventListener eventListener);

	string Serialize();

	IPiece BuildDefaultShooter (PiecePosition pos, ILogicBoard board);
	IPiece BuildDefaultSneaky (PiecePosition pos, ILogicBoard board);
	IPiece BuildDefaultTank (PiecePosition pos, ILogicBoard board);
	IPiece BuildDefaultSniper (PiecePosition pos, ILogicBoard board);
	IPiece BuildDefaultMechanic (PiecePosition pos, ILogicBoard board);
	IPiece BuildDefaultBerzerker (PiecePosition pos, ILogicBoard board);

	/// <summary>
	/// Asks about a slot index, while IsInUse asks about a specific viking.
	/// </summary>
	bool IsOpenSlot (int slot);
}
