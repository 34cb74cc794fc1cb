/*
 * Items are stored as indices into ItemFactory.AllItems in an int array. Every change goes through
 * Set, which raises OnSlotChange and asks PartyManager for a save. The event slots are not
 * serialized, so they are created on first use and start empty after a load.
 */
using System;
using System.Collections.Generic;

// The party's backpack: five slots, the first OPEN_SLOTS of them open. It is saved and loaded with the party,
// each item as its place in ItemFactory.AllItems.
[Serializable]
public class Backpack : IBackPack
{
	private const int SLOTS = 5;
	private const int OPEN_SLOTS = 3;

	private static readonly List<IItem> s_items = ItemFactory.AllItems;

	// 0 is an empty slot, else 1 + the item's index in s_items.
	private readonly int[] _slots = new int[SLOTS];
	[NonSerialized]
	private EventSlot _onItemExchangedForGold;
	[NonSerialized]
	private EventSlot<int, IItem> _onSlotChange;

	public static IBackPack Instance
	{
		get { return ((CVikingParty)PartyManager.Party).Backpack; }
	}

	public IEventRegister OnItemExchangedForGold { get { return ItemExchangedForGold; } }
	public IEventRegister<int, IItem> OnSlotChange { get { return SlotChange; } }

	/// <summary>
	/// After deserialization the field is null, and this getter creates the slot the first time it
	/// is used.
	/// </summary>
	private EventSlot ItemExchangedForGold { get { return _onItemExchangedForGold ?? (_onItemExchangedForGold = new EventSlot()); } }
	private EventSlot<int, IItem> SlotChange { get { return _onSlotChange ?? (_onSlotChange = new EventSlot<int, IItem>()); } }

	public int OpenSlots { get { return OPEN_SLOTS; } }
	/// <summary>
	/// Counts all five slots, closed ones included.
	/// </summary>
	public int Count { get { return Array.FindAll(_slots, item => item != 0).Length; } }
	public bool IsEmpty { get { return Count == 0; } }
	public bool IsFull { get { return FreeSlot < 0; } }

	/// <summary>
	/// Searches only the open slots 0 to 2. For example, slots [5,0,2,0,0] give 1, and [5,4,2,0,0]
	/// give -1, which means full.
	/// </summary>
	private int FreeSlot { get { return Array.IndexOf(_slots, 0, 0, OPEN_SLOTS); } }

	public bool Contains(IItem item)
	{
		return Array.IndexOf(_slots, s_items.IndexOf(item) + 1) >= 0;
	}

	public bool UseItem(int itemPosition, ILogicBoard board, PiecePosition[] positions)
	{
		// The item leaves the slot only when its Use succeeds.
		if (!GetItem(itemPosition).Use(board, positions))
		{
			return false;
		}
		DeleteItem(itemPosition);
		return true;
	}

	public bool GiveItem(IItem item)
	{
		if (IsFull)
		{
			return false;
		}
		Set(FreeSlot, item);
		return true;
	}

	public IItem GetItem(int slot)
	{
		return _slots[slot] == 0 ? ItemFactory.Empty : s_items[_slots[slot] - 1];
	}

	public ICaster GetItemCaster(int slot, ILogicBoard board)
	{
		return new ItemCaster(GetItem(slot), board, positions => UseItem(slot, board, positions));
	}

	public void ClearProgress()
	{
		// Empties all five slots, and each one raises its own slot event and save request.
		for (int i = 0; i < SLOTS; i++)
		{
			DeleteItem(i);
		}
	}

	public void SellItem(int id)
	{
		PartyManager.Party.Economy.GiveGold(GetItem(id).SellPrice);
		DeleteItem(id);
		ItemExchangedForGold.Trigger();
	}

	public void DeleteItem(int id)
	{
		Set(id, ItemFactory.Empty);
	}

	// A random item is taken, if there is one.
	public bool Steal()
	{
		// All five slots are candidates, closed ones included.
		var full = new List<int>();
		for (int i = 0; i < SLOTS; i++)
		{
			if (_slots[i] != 0)
			{
				full.Add(i);
			}
		}
		if (full.Count == 0)
		{
			return false;
		}
		// Random.Range with int bounds excludes its maximum, so every filled slot can be picked.
		DeleteItem(full[UnityEngine.Random.Range(0, full.Count)]);
		return true;
	}

	public void Save()
	{
		PartyManager.RequestSave();
	}

	public void Load()
	{
	}

	public void RequestSave()
	{
		PartyManager.RequestSave();
	}

	private void Set(int slot, IItem item)
	{
		// Stored one-based so that 0 can mean empty. For example, AllItems index 2 is stored as 3.
		_slots[slot] = s_items.IndexOf(item) + 1;
		SlotChange.Trigger(slot, item);
		PartyManager.RequestSave();
	}
}
