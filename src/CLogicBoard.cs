/*
 * Keeps the pieces of a 9 by 5 grid, one per cell, and owns the stack, movement, command, duration
 * and status helpers that act on it. Empty cells hold an empty piece, so reading any on-board cell
 * gives a piece. Build clears the stack, drops and broken pieces, then fills every cell from a
 * factory, with events before and after. Setting and destroying a piece both report to a static
 * broadcaster, which keys listeners by piece type name and cell. Drops wait per cell until a
 * viking enters it, and destroying the last monster fires the all-clear event.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;

// The 9 x 5 board of a run: one piece in each cell, built part by part from the level's piece factory.
public class CLogicBoard : ILogicBoard, ILogicBoardStats, ILogicBoardEvents
{
	const int COLUMNS = 9;
	const int ROWS = 5;

	/// <summary>
	/// Static, so its listeners hear the sets and destroys of every board and stay registered when
	/// a board is replaced.
	/// </summary>
	static readonly Broadcaster s_eventBroadcaster = new Broadcaster();

	/// <summary>
	/// Indexed [x, y]: x over the 9 columns, y over the 5 rows.
	/// </summary>
	readonly IPiece[,] _pieces = new IPiece[COLUMNS, ROWS];
	readonly EventSlot _allClear = new EventSlot();
	readonly EventSlot<IPiece> _beforeHeroCleared = new EventSlot<IPiece>();
	readonly EventSlot<IPiece> _onHeroCleared = new EventSlot<IPiece>();
	readonly EventSlot<IPiece> _onPieceDestruction = new EventSlot<IPiece>();
	readonly EventSlot<PiecePosition> _onMonsterExplosion = new EventSlot<PiecePosition>();
	readonly EventSlot<ILevelPart> _beforeBuildStage = new EventSlot<ILevelPart>();
	readonly EventSlot<ILogicBoard> _afterBuildStage = new EventSlot<ILogicBoard>();
	/// <summary>
	/// Filled lazily by GetDrops; a cell's entry is removed when its drops are picked up.
	/// </summary>
	readonly Dictionary<PiecePosition, List<IDrop>> _drops = new Dictionary<PiecePosition, List<IDrop>>();
	readonly List<IPiece> _brokenPieces = new List<IPiece>();
	readonly MovementManager _movementManager;
	readonly GameStack _gameStack;
	readonly CommandFactory _commandFactory;
	readonly DurationFactory _duration;
	readonly SlotStatusFactory _status;

	// Durations in player moves count the moves signalled on moves.
	public CLogicBoard(List<LevelRequirement> requirements, IEventRegister moves)
	{
		Requirements = requirements;
		_movementManager = new MovementManager(this);
		_gameStack = new GameStack(this, _movementManager);
		_commandFactory = new CommandFactory(this);
		// Durations in game ticks follow the stack's OnPosTick.
		_duration = new DurationFactory(_gameStack.OnPosTick, moves);
		_status = new SlotStatusFactory(this);
		// After this every cell holds an empty piece, so reads before the first Build never give
		// null.
		Clear();
	}

	public static IBoardEventsBroadcaster EventBroadcaster
	{
		get { return s_eventBroadcaster; }
	}

	public int Rows { get { return ROWS; } }
	public int Columns { get { return COLUMNS; } }
	public List<LevelRequirement> Requirements { get; private set; }
	public int ChainCount { get; private set; }
	public ILogicBoardStats Stats { get { return this; } }
	public ILogicBoardEvents Events { get { return this; } }

	public IGameStack GameStack { get { return _gameStack; } }
	public ICommandFactory CommandFactory { get { return _commandFactory; } }
	public ISlotStatusFactory Status { get { return _status; } }
	public IDurationFactory Duration { get { return _duration; } }
	public IMovimentManager MovementManager { get { return _movementManager; } }
	// The pieces destroyed in this part.
	public List<IPiece> BrokenPieces { get { return _brokenPieces; } }

	/// <summary>
	/// Each count walks all 45 cells through the enumerator, so every read is a full pass.
	/// </summary>
	public int VikingsCount { get { return this.Count(p => p.IsViking); } }
	public int MonstersCount { get { return this.Count(p => p.IsMonster); } }
	public int OthersCount { get { return this.Count(p => !p.IsEmpty && !p.IsViking && !p.IsMonster); } }
	public IEventRegister AllClear { get { return _allClear; } }

	public IEventRegister<IPiece> BeforeHeroCleared { get { return _beforeHeroCleared; } }
	public IEventRegister<IPiece> OnHeroCleared { get { return _onHeroCleared; } }
	public IEventRegister<IPiece> OnPieceDestruction { get { return _onPieceDestruction; } }
	public IEventRegister<PiecePosition> OnMonsterExplosion { get { return _onMonsterExplosion; } }
	public IEventRegister<ILevelPart> BeforeBuildStage { get { return _beforeBuildStage; } }
	public IEventRegister<ILogicBoard> AfterBuildStage { get { return _afterBuildStage; } }

	// Fills every cell from the factory.
	public void Build(ILevelPart part, IOldPieceFactory factory)
	{
		// Fired before anything is reset, so listeners still see the previous part's board.
		_beforeBuildStage.Trigger(part);
		// Commands left from the previous part are dropped with its uncollected drops and broken
		// pieces; ChainCount is not reset here.
		_gameStack.Clear();
		_drops.Clear();
		_brokenPieces.Clear();
		foreach (var pos in Positions())
		{
			_pieces[pos.X, pos.Y] = factory.CreatePiece(pos, this);
		}
		// Statuses are reset only once every cell holds its new piece.
		_status.Reset(this);
		_afterBuildStage.Trigger(this);
	}

	public bool Contains(PiecePosition pos)
	{
		// For example (8, 4) is the last cell; (9, 0) and (0, 5) are off the board.
		return pos.X >= 0 && pos.X < COLUMNS && pos.Y >= 0 && pos.Y < ROWS;
	}

	public IPiece GetPiece(PiecePosition pos)
	{
		// Off-board positions read null instead of throwing.
		return Contains(pos) ? _pieces[pos.X, pos.Y] : null;
	}

	public IPiece GetPieceUnchecked(PiecePosition pos)
	{
		// No bounds check: an off-board position throws IndexOutOfRangeException.
		return _pieces[pos.X, pos.Y];
	}

	// A viking picks up the drops of the cell it comes to; the statuses of a cell act on the piece that comes to it.
	public void SwapPieces(IPiece p1, IPiece p2)
	{
		// Kept because p1's position is overwritten next.
		var pos = p1.Position;
		p1.SetPosition(p2.Position);
		p2.SetPosition(pos);
		// p1 is written, its cell's statuses run and its drops are collected before p2 is written,
		// so while p1 is handled its old cell still holds p1.
		foreach (var piece in new[] { p1, p2 })
		{
			SetPiece(piece);
			_status.PieceEntered(piece);
			if (piece.IsViking)
			{
				// A piece that is not a viking leaves the cell's drops in place.
				PickUpDrops(piece.Position);
			}
		}
	}

	public List<PiecePosition> GetAdjacents(PiecePosition pos)
	{
		// Filters the three-by-three square with pos.IsAdjacent, so which cells count is decided
		// there.
		return Around(pos).FindAll(pos.IsAdjacent);
	}

	// The eight cells around pos.
	public List<PiecePosition> GetRoundSquare(PiecePosition pos)
	{
		// At an edge fewer come back: a corner such as (0, 0) gives three.
		return Around(pos).FindAll(p => p != pos);
	}

	public void SetPiece(IPiece piece)
	{
		// Trusts piece.Position; the piece's old cell is not emptied here.
		_pieces[piece.Position.X, piece.Position.Y] = piece;
		// Set listeners hear every write, including each half of a swap.
		s_eventBroadcaster.TriggerSet(piece);
	}

	// The cell is left empty; taking the last monster clears the board.
	public void DestroyPiece(IPiece piece)
	{
		var pos = piece.Position;
		// The cell is emptied before any event fires, so listeners see it vacant.
		_pieces[pos.X, pos.Y] = BasePieceFactory.EmptyPiece(pos, this);
		_brokenPieces.Add(piece);
		// Called after the cell is emptied and the piece listed, so drops it adds, such as a
		// chest's gold, land on the now-empty cell.
		piece.SayGoodbye();
		_onPieceDestruction.Trigger(piece);
		s_eventBroadcaster.TriggerDestroy(piece, pos);
		// Counted after the cell is emptied, so destroying the last monster reads 0; destroying
		// any other kind of piece never fires AllClear.
		if (piece.IsMonster && MonstersCount == 0)
		{
			_allClear.Trigger();
		}
	}

	public void IncreaseChainCount()
	{
		ChainCount++;
	}

	public void Clear()
	{
		foreach (var pos in Positions())
		{
			_pieces[pos.X, pos.Y] = BasePieceFactory.EmptyPiece(pos, this);
		}
		// The only reset of ChainCount; drops, broken pieces and the stack are left for Build.
		ChainCount = 0;
	}

	// A fainted viking leaves the board; the run counts who is left.
	public void ClearHero(IPiece viking)
	{
		// Listeners here run while the viking still holds its cell; OnHeroCleared runs after the
		// cell is emptied and the destruction events have fired.
		_beforeHeroCleared.Trigger(viking);
		DestroyPiece(viking);
		_onHeroCleared.Trigger(viking);
	}

	public void TriggerMonsterExplosion(PiecePosition pos)
	{
		_onMonsterExplosion.Trigger(pos);
	}

	public void AddDrop(PiecePosition pos, IDrop drop)
	{
		// GetDrops makes the cell's list on first use, so no check is needed.
		GetDrops(pos).Add(drop);
	}

	// Collects the cell's drops; false when there were none.
	public bool PickUpDrops(PiecePosition pos)
	{
		var drops = GetDrops(pos);
		// The list is detached before collecting, so a drop that adds a new drop to this cell
		// starts a fresh list instead of changing the one being walked.
		_drops.Remove(pos);
		foreach (var drop in drops)
		{
			drop.Collect();
		}
		// A cell with no drops gets an empty list created and removed, and returns false.
		return drops.Count > 0;
	}

	public List<IDrop> GetDrops(PiecePosition pos)
	{
		// A read on a cell with no drops stores an empty list, so querying a cell leaves an entry
		// until it is picked up.
		if (!_drops.ContainsKey(pos))
		{
			_drops[pos] = new List<IDrop>();
		}
		return _drops[pos];
	}

	public void DebugState()
	{
		var text = new StringBuilder();
		// Top row first, one line per row, cells separated by spaces.
		for (var y = ROWS - 1; y >= 0; y--)
		{
			for (var x = 0; x < COLUMNS; x++)
			{
				text.Append(PieceUtils.ToEnum(_pieces[x, y])).Append(x < COLUMNS - 1 ? " " : "\n");
			}
		}
		Debug.Log(text);
	}

	public IEnumerator<IPiece> GetEnumerator()
	{
		// Same order as Positions, so counts and queries walk top row first.
		foreach (var pos in Positions())
		{
			yield return _pieces[pos.X, pos.Y];
		}
	}

	IEnumerator IEnumerable.GetEnumerator()
	{
		return GetEnumerator();
	}

	// Top row first, as the level scripts are written.
	static IEnumerable<PiecePosition> Positions()
	{
		// Yields (0, 4), (1, 4) up to (8, 4), then (0, 3), ending at (8, 0).
		for (var y = ROWS - 1; y >= 0; y--)
		{
			for (var x = 0; x < COLUMNS; x++)
			{
				yield return new PiecePosition(x, y);
			}
		}
	}

	// The cells of the board in the square of three around pos, pos included.
	List<PiecePosition> Around(PiecePosition pos)
	{
		var cells = new List<PiecePosition>();
		// For pos (0, 0) this gives (0, 0), (0, 1), (1, 0), (1, 1); cells off the board are left
		// out.
		for (var x = pos.X - 1; x <= pos.X + 1; x++)
		{
			for (var y = pos.Y - 1; y <= pos.Y + 1; y++)
			{
				var cell = new PiecePosition(x, y);
				if (Contains(cell))
				{
					cells.Add(cell);
				}
			}
		}
		return cells;
	}

	// Listeners keyed by a T, a K, both or neither; a trigger calls those whose keys match.
	public class BroadEvent<T, K> : IBroadEventRegister<T, K>
	{
		/// <summary>
		/// Each entry: whether T is a key, the T, whether K is a key, the K, and the action.
		/// </summary>
		readonly List<(bool, T, bool, K, Action)> _listeners = new List<(bool, T, bool, K, Action)>();

		public void Register(Action act) { _listeners.Add((false, default(T), false, default(K), act)); }
		public void Register(T t, Action act) { _listeners.Add((true, t, false, default(K), act)); }
		public void Register(K k, Action act) { _listeners.Add((false, default(T), true, k, act)); }
		public void Register(T t, K k, Action act) { _listeners.Add((true, t, true, k, act)); }

		/// <summary>
		/// Removal matches the whole tuple, so an action must be removed with the same keys it was
		/// added with; only the first match goes, and false means none was found.
		/// </summary>
		public bool Unregister(Action act) { return _listeners.Remove((false, default(T), false, default(K), act)); }
		public bool Unregister(T t, Action act) { return _listeners.Remove((true, t, false, default(K), act)); }
		public bool Unregister(K k, Action act) { return _listeners.Remove((false, default(T), true, k, act)); }
		public bool Unregister(T t, K k, Action act) { return _listeners.Remove((true, t, true, k, act)); }

		public void Trigger(T t, K k)
		{
			// Walks a copy, so listeners may register or unregister during a trigger; any added
			// then first hear the next trigger.
			foreach (var l in _listeners.ToArray())
			{
				// A field that is not a key matches anything: a listener keyed only by a type name
				// hears that type at any cell.
				if ((!l.Item1 || Equals(l.Item2, t)) && (!l.Item3 || Equals(l.Item4, k)))
				{
					l.Item5();
				}
			}
		}
	}

	/// <summary>
	/// Each trigger fires the piece-carrying slot first, then the listeners keyed by type name.
	/// </summary>
	class Broadcaster : IBoardEventsBroadcaster
	{
		readonly BroadEvent<string, PiecePosition> _castEvent = new BroadEvent<string, PiecePosition>();
		readonly BroadEvent<string, PiecePosition> _setEvent = new BroadEvent<string, PiecePosition>();
		readonly BroadEvent<string, PiecePosition> _destroyEvent = new BroadEvent<string, PiecePosition>();
		readonly EventSlot<IPiece, PiecePosition> _newSetEvent = new EventSlot<IPiece, PiecePosition>();
		readonly EventSlot<IPiece, PiecePosition> _newDestroyEvent = new EventSlot<IPiece, PiecePosition>();
		readonly EventSlot<IPiece> _pieceCastEvent = new EventSlot<IPiece>();
		readonly EventSlot<IItem> _itemUse = new EventSlot<IItem>();

		public IBroadEventRegister<string> CastEvent { get { return _castEvent; } }
		public IBroadEventRegister<string, PiecePosition> SetEvent { get { return _setEvent; } }
		public IBroadEventRegister<string, PiecePosition> DestroyEvent { get { return _destroyEvent; } }
		public IEventRegister<IPiece, PiecePosition> NewSetEvent { get { return _newSetEvent; } }
		public IEventRegister<IPiece, PiecePosition> NewDestroyEvent { get { return _newDestroyEvent; } }
		public IEventRegister<IPiece> PieceCastEvent { get { return _pieceCastEvent; } }
		public IEventRegister<IItem> ItemUse { get { return _itemUse; } }

		// Cast listeners are keyed by the caster's piece type name, e.g. "SHOOTER".
		public void TriggerCastMode(IPiece piece)
		{
			_pieceCastEvent.Trigger(piece);
			// ToString on an enum value gives the member's name, which is the key cast listeners
			// register with.
			_castEvent.Trigger(PieceUtils.ToEnum(piece).ToString(), piece.Position);
		}

		public void TriggerItemUse(IItem item)
		{
			_itemUse.Trigger(item);
		}

		// Set and destroy listeners are keyed by the piece's type name and its cell.
		public void TriggerSet(IPiece piece)
		{
			_newSetEvent.Trigger(piece, piece.Position);
			_setEvent.Trigger(PieceUtils.ToEnum(piece).ToString(), piece.Position);
		}

		public void TriggerDestroy(IPiece piece, PiecePosition pos)
		{
			_newDestroyEvent.Trigger(piece, pos);
			// Keyed by the cell passed in, which DestroyPiece reads before the cell is emptied.
			_destroyEvent.Trigger(PieceUtils.ToEnum(piece).ToString(), pos);
		}
	}
}
