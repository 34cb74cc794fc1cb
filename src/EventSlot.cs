/*
 * Holds listener lists for events with zero, one or two arguments. Each generic slot extends the
 * one with fewer arguments but keeps its own list. Triggering with arguments runs that slot's own
 * listeners first, then the base Trigger with the last argument dropped, down to the argumentless
 * listeners. Unregistering a delegate removes a fresh capsule, so it matches only where capsules
 * compare equal on their delegate.
 */
using System;
using System.Collections.Generic;

public class EventSlot : IEventRegister, IEventTrigger
{
	private readonly List<IEventTrigger> _listeners = new List<IEventTrigger>();

	/// <summary>
	/// A slot is always valid, so it can itself be registered as a listener on another slot and be
	/// triggered by it.
	/// </summary>
	public bool IsValid { get { return true; } }

	public void Register(IEventTrigger listener)
	{
		_listeners.Add(listener);
	}

	public bool Unregister(IEventTrigger listener)
	{
		return _listeners.Remove(listener);
	}

	public void Register(Action listener)
	{
		_listeners.Add(new ActionEventCapsule(listener));
	}

	public bool Unregister(Action listener)
	{
		return _listeners.Remove(new ActionEventCapsule(listener));
	}

	public void Trigger()
	{
		// Invalid listeners stay registered but are skipped; the others run from a copy, so they may
		// register or unregister.
		foreach (var listener in _listeners.ToArray())
		{
			if (listener.IsValid)
			{
				listener.Trigger();
			}
		}
	}
}

public class EventSlot<T> : EventSlot, IEventRegister<T>, IEventTrigger<T>
{
	private readonly List<IEventTrigger<T>> _listeners = new List<IEventTrigger<T>>();

	public void Register(IEventTrigger<T> listener)
	{
		_listeners.Add(listener);
	}

	public bool Unregister(IEventTrigger<T> listener)
	{
		return _listeners.Remove(listener);
	}

	public void Register(Action<T> listener)
	{
		_listeners.Add(new ActionEventCapsule<T>(listener));
	}

	public bool Unregister(Action<T> listener)
	{
		return _listeners.Remove(new ActionEventCapsule<T>(listener));
	}

	public void Trigger(T t)
	{
		foreach (var listener in _listeners.ToArray())
		{
			if (listener.IsValid)
			{
				listener.Trigger(t);
			}
		}
		// The base slot's argumentless listeners run afterwards, so an Action registered here
		// hears every Trigger(t).
		Trigger();
	}
}

public class EventSlot<T, K> : EventSlot<T>, IEventRegister<T, K>, IEventTrigger<T, K>
{
	private readonly List<IEventTrigger<T, K>> _listeners = new List<IEventTrigger<T, K>>();

	public void Register(IEventTrigger<T, K> listener)
	{
		_listeners.Add(listener);
	}

	public bool Unregister(IEventTrigger<T, K> listener)
	{
		return _listeners.Remove(listener);
	}

	public void Register(Action<T, K> listener)
	{
		_listeners.Add(new ActionEventCapsule<T, K>(listener));
	}

	public bool Unregister(Action<T, K> listener)
	{
		return _listeners.Remove(new ActionEventCapsule<T, K>(listener));
	}

	public void Trigger(T t, K k)
	{
		foreach (var listener in _listeners.ToArray())
		{
			if (listener.IsValid)
			{
				listener.Trigger(t, k);
			}
		}
		// This chains to Trigger(t), which in turn runs the argumentless listeners.
		Trigger(t);
	}
}
