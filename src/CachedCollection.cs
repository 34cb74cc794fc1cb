/*
 * Wraps a list so that each add and each removal fires an event carrying the element. Remove goes
 * through RemoveAt, so both removal paths fire the same events.
 */
using System.Collections.Generic;

public class CachedCollection<T> : ICachedCollectionObserver<T>, ICachedCollectionInteration<T>
{
	protected readonly List<T> _list = new List<T>();
	private readonly EventSlot<T> _onElementAdded = new EventSlot<T>();
	private readonly EventSlot<T> _onElementRemoved = new EventSlot<T>();
	private readonly EventSlot<T> _onNotNullElementRemoved = new EventSlot<T>();

	public int Count { get { return _list.Count; } }

	public T this[int id] { get { return _list[id]; } }

	public IEventRegister<T> OnElementAdded { get { return _onElementAdded; } }
	public IEventRegister<T> OnElementRemoved { get { return _onElementRemoved; } }
	public IEventRegister<T> OnNotNullElementRemoved { get { return _onNotNullElementRemoved; } }

	public void Add(T t)
	{
		_list.Add(t);
		_onElementAdded.Trigger(t);
	}

	public bool Remove(T t)
	{
		// With duplicates, only the first equal element is removed; an absent element returns
		// false and fires nothing.
		var i = _list.IndexOf(t);
		if (i < 0)
		{
			return false;
		}
		RemoveAt(i);
		return true;
	}

	public void RemoveAt(int i)
	{
		var t = _list[i];
		_list.RemoveAt(i);
		_onElementRemoved.Trigger(t);
		// A removed null fires only the plain removal event.
		if (t != null)
		{
			_onNotNullElementRemoved.Trigger(t);
		}
	}

	public bool Contains(T t)
	{
		return _list.Contains(t);
	}
}
