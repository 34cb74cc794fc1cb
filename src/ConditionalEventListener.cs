/*
 * Event listeners that run their action only while a condition holds, in zero-, one- and
 * two-argument forms. The condition is asked again on every Trigger and on every read of IsValid,
 * so a listener can switch on and off without being registered again. A false condition makes
 * Trigger do nothing and drops the call's arguments.
 */
using System;

public class ConditionalEventListener : IEventTrigger
{
	private readonly Action _action;
	private readonly Func<bool> _condition;

	public ConditionalEventListener(Action action, Func<bool> condition)
	{
		_action = action;
		_condition = condition;
	}

	public bool IsValid { get { return _condition(); } }

	public void Trigger()
	{
		if (_condition())
		{
			_action();
		}
	}
}

public class ConditionalEventListener<T> : IEventTrigger<T>
{
	private readonly Action<T> _action;
	private readonly Func<bool> _condition;

	public ConditionalEventListener(Action<T> action, Func<bool> condition)
	{
		_action = action;
		_condition = condition;
	}

	public bool IsValid { get { return _condition(); } }

	public void Trigger(T t)
	{
		if (_condition())
		{
			_action(t);
		}
	}
}

public class ConditionalEventListener<T, K> : IEventTrigger<T, K>
{
	private readonly Action<T, K> _action;
	private readonly Func<bool> _condition;

	public ConditionalEventListener(Action<T, K> action, Func<bool> condition)
	{
		_action = action;
		_condition = condition;
	}

	public bool IsValid { get { return _condition(); } }

	public void Trigger(T t, K k)
	{
		if (_condition())
		{
			_action(t, k);
		}
	}
}
