/*
 * Listeners that wrap an action of zero, one or two arguments and can be switched off. After
 * Expire, IsValid is false, so an EventSlot skips them, and Trigger does nothing even when called
 * directly. No member clears the flag, so expiry is permanent.
 */
using System;

public class ExpirableTrigger : IExpirableTrigger, IEventTrigger
{
	private readonly Action _action;
	private bool _expired;

	public ExpirableTrigger(Action action)
	{
		_action = action;
	}

	public bool IsValid { get { return !_expired; } }

	public void Expire()
	{
		_expired = true;
	}

	public void Trigger()
	{
		if (!_expired)
		{
			_action();
		}
	}
}

public class ExpirableTrigger<T> : IExpirableTrigger, IEventTrigger<T>
{
	private readonly Action<T> _action;
	private bool _expired;

	public ExpirableTrigger(Action<T> action)
	{
		_action = action;
	}

	public bool IsValid { get { return !_expired; } }

	public void Expire()
	{
		_expired = true;
	}

	public void Trigger(T t)
	{
		if (!_expired)
		{
			_action(t);
		}
	}
}

public class ExpirableTrigger<T, K> : IExpirableTrigger, IEventTrigger<T, K>
{
	private readonly Action<T, K> _action;
	private bool _expired;

	public ExpirableTrigger(Action<T, K> action)
	{
		_action = action;
	}

	public bool IsValid { get { return !_expired; } }

	public void Expire()
	{
		_expired = true;
	}

	public void Trigger(T t, K k)
	{
		if (!_expired)
		{
			_action(t, k);
		}
	}
}
