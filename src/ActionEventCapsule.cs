/*
 * Wraps a delegate taking zero, one or two arguments as an event trigger that is always valid and
 * only calls the delegate. Equality and hashing come from the wrapped delegate, so a new capsule
 * built around the same delegate matches one already stored.
 */
using System;

// Equal capsules wrap equal delegates, so an event slot can unregister a delegate it wrapped.
public class ActionEventCapsule : IEventTrigger
{
	private readonly Action _action;

	public ActionEventCapsule(Action action)
	{
		_action = action;
	}

	public bool IsValid { get { return true; } }

	public void Trigger()
	{
		_action();
	}

	public override bool Equals(object obj)
	{
		var other = obj as ActionEventCapsule;
		// Delegate equality means the same method on the same target, so two capsules of one
		// instance method on one object are equal.
		return other != null && other._action == _action;
	}

	public override int GetHashCode()
	{
		return _action.GetHashCode();
	}
}

public class ActionEventCapsule<T> : IEventTrigger<T>
{
	private readonly Action<T> _action;

	public ActionEventCapsule(Action<T> action)
	{
		_action = action;
	}

	public bool IsValid { get { return true; } }

	public void Trigger(T t)
	{
		_action(t);
	}

	public override bool Equals(object obj)
	{
		var other = obj as ActionEventCapsule<T>;
		return other != null && other._action == _action;
	}

	public override int GetHashCode()
	{
		return _action.GetHashCode();
	}
}

public class ActionEventCapsule<T, K> : IEventTrigger<T, K>
{
	private readonly Action<T, K> _action;

	public ActionEventCapsule(Action<T, K> action)
	{
		_action = action;
	}

	public bool IsValid { get { return true; } }

	public void Trigger(T t, K k)
	{
		_action(t, k);
	}

	public override bool Equals(object obj)
	{
		var other = obj as ActionEventCapsule<T, K>;
		return other != null && other._action == _action;
	}

	public override int GetHashCode()
	{
		return _action.GetHashCode();
	}
}
