// The level's blue backpack, used instead of the player's backpack while active.
public static class BlueBackpackLogic
{
	private const int SLOTS = 5;

	private static IItem[] _items = { ItemFactory.Empty, ItemFactory.Empty, ItemFactory.Empty, ItemFactory.Empty, ItemFactory.Empty };
	private static bool _isActive;
	private static EventSlot<bool> _onActivityChange = new EventSlot<bool>();
	private static EventSlot<int> _onCountChange = new EventSlot<int>();
	private static EventSlot<int, IItem> _onSlotChange = new EventSlot<int, IItem>();

	public static bool IsActive
	{
		get { return _isActive; }
	}

	public static int OpenSlots
	{
		get { return SLOTS; }
	}

	public static int Count
	{
		get { return System.Array.FindAll(_items, item => !item.IsEmpty).Length; }
	}

	public static bool IsEmpty
	{
		get { return Count == 0; }
	}

	public static IEventRegister<bool> OnActivityChange
	{
		get { return _onActivityChange; }
	}

	public static IEventRegister<int> OnCountChange
	{
		get { return _onCountChange; }
	}

	public static IEventRegister<int, IItem> OnSlotChange
	{
		get { return _onSlotChange; }
	}

	public static IItem GetItem(int slot)
	{
		return _items[slot];
	}

	public static bool UseItem(int slot, ILogicBoard board, PiecePosition[] positions)
	{
		if (!_items[slot].Use(board, positions))
		{
			return false;
		}
		_items[slot] = ItemFactory.Empty;
		_onSlotChange.Trigger(slot, ItemFactory.Empty);
		_onCountChange.Trigger(Count);
		return true;
	}
}
