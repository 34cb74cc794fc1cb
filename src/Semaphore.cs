/*
 * Counts nested blocks per holder in a dictionary, and the semaphore is free only while no holder
 * remains. OnBlock, OnRelease and OnStateChange fire only on the free-to-blocked and
 * blocked-to-free transitions, so listeners see one event per transition however many holders
 * stack.
 */
using System.Collections.Generic;

// Blocked while any object holds it; each Block by an object needs a Release by the same object.
public class Semaphore : ISemaphore
{
	private readonly Dictionary<object, int> _blockers = new Dictionary<object, int>();
	private readonly EventSlot _onBlock = new EventSlot();
	private readonly EventSlot _onRelease = new EventSlot();
	private readonly EventSlot<bool> _onStateChange = new EventSlot<bool>();

	public bool Free { get { return _blockers.Count == 0; } }

	public IEventRegister OnBlock { get { return _onBlock; } }
	public IEventRegister OnRelease { get { return _onRelease; } }
	public IEventRegister<bool> OnStateChange { get { return _onStateChange; } }

	public void Block(object obj)
	{
		var wasFree = Free;
		int count;
		// TryGetValue leaves count at 0 for a new holder, so its first Block stores 1.
		_blockers.TryGetValue(obj, out count);
		_blockers[obj] = count + 1;
		if (wasFree)
		{
			_onBlock.Trigger();
			_onStateChange.Trigger(false);
		}
	}

	public void BlockButDoNotIncrease(object obj)
	{
		// An existing holder's count stays as it is, so a count of 3 remains 3.
		if (!_blockers.ContainsKey(obj))
		{
			Block(obj);
		}
	}

	public void Release(object obj)
	{
		int count;
		// Releasing an object that holds nothing is ignored and fires no event.
		if (!_blockers.TryGetValue(obj, out count))
		{
			return;
		}
		if (count > 1)
		{
			_blockers[obj] = count - 1;
			return;
		}
		_blockers.Remove(obj);
		if (Free)
		{
			_onRelease.Trigger();
			_onStateChange.Trigger(true);
		}
	}
}
