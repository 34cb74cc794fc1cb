using System;
using System.Collections.Generic;

public class CLogicBoard
{
	static readonly Broadcaster s_eventBroadcaster = new Broadcaster();

	public static IBoardEventsBroadcaster EventBroadcaster
	{
		get { return s_eventBroadcaster; }
	}

	// Listeners keyed by a T, a K, both or neither; a trigger calls those whose keys match.
	public class BroadEvent<T, K> : IBroadEventRegister<T, K>
	{
		readonly List<(bool, T, bool, K, Action)> _listeners = new List<(bool, T, bool, K, Action)>();

		public void Register(Action act) { _listeners.Add((false, default(T), false, default(K), act)); }
		public void Register(T t, Action act) { _listeners.Add((true, t, false, default(K), act)); }
		public void Register(K k, Action act) { _listeners.Add((false, default(T), true, k, act)); }
		public void Register(T t, K k, Action act) { _listeners.Add((true, t, true, k, act)); }

		public bool Unregister(Action act) { return _listeners.Remove((false, default(T), false, default(K), act)); }
		public bool Unregister(T t, Action act) { return _listeners.Remove((true, t, false, default(K), act)); }
		public bool Unregister(K k, Action act) { return _listeners.Remove((false, default(T), true, k, act)); }
		public bool Unregister(T t, K k, Action act) { return _listeners.Remove((true, t, true, k, act)); }

		public void Trigger(T t, K k)
		{
			foreach (var l in _listeners.ToArray())
			{
				if ((!l.Item1 || Equals(l.Item2, t)) && (!l.Item3 || Equals(l.Item4, k)))
				{
					l.Item5();
				}
			}
		}
	}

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
			_castEvent.Trigger(PieceUtils.ToEnum(piece).ToString(), piece.Position);
		}

		public void TriggerItemUse(IItem item)
		{
			_itemUse.Trigger(item);
		}
	}
}
