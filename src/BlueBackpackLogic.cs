// The level's blue backpack, used instead of the player's backpack while active.
public static class BlueBackpackLogic
{
	/// <summary>
	/// All five slots are open here, where Backpack opens only three.
	/// </summary>
	private const int SLOTS = 5;

	/// <summary>
	/// Static state is shared across runs, and Stop empties it when a level finishes.
	/// </summary>
	private static IItem[] _items = { ItemFactory.Empty, ItemFactory.Empty, ItemFactory.Empty, ItemFactory.Empty, ItemFactory.Empty };
	private static bool _isActive;
	private static IBlueBackpackBalance _balance;
	private static int _moves;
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

	/// <summary>
	/// The slot empties only when Use succeeds. The slot event fires first, then the count event.
	/// </summary>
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

	// On while the run plays a level with the modifier: every Moviments movements an item goes into the first empty slot.
	public static void Start(IBlueBackpackModifier modifier, IRun run)
	{
		// An inactive modifier leaves the state and event registrations untouched.
		if (!modifier.IsActive)
		{
			return;
		}
		_balance = modifier.Balance;
		// The move counter restarts on each activation.
		_moves = 0;
		run.GameEventsRelay.OnMovementExecuted.Register(Moved);
		run.Level.Events.OnFinish.Register(Stop);
		_isActive = true;
		_onActivityChange.Trigger(true);
	}

	static void Moved()
	{
		// The first empty slot is found before the count check. It is -1 when every slot is full.
		var slot = System.Array.FindIndex(_items, item => item.IsEmpty);
		// The counter advances only while active, and it counts before the modulo. With Moviments
		// 3, items come on moves 3, 6 and 9. If every slot is full on such a move, that move's
		// item is skipped.
		if (_isActive && ++_moves % _balance.Moviments == 0 && slot != -1)
		{
			_items[slot] = _balance.Random;
			_onSlotChange.Trigger(slot, _items[slot]);
			_onCountChange.Trigger(Count);
		}
	}

	static void Stop()
	{
		// A Stop while inactive does nothing.
		if (!_isActive)
		{
			return;
		}
		// Each slot raises its own change event, then the count is reported once as 0.
		for (var slot = 0; slot < SLOTS; slot++)
		{
			_items[slot] = ItemFactory.Empty;
			_onSlotChange.Trigger(slot, ItemFactory.Empty);
		}
		_onCountChange.Trigger(0);
		_isActive = false;
		_onActivityChange.Trigger(false);
	}
}
