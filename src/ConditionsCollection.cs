/*
 * Keeps conditions in insertion order and passes each lifecycle call (Init, Finish, snapshot,
 * revert, reset) to every one of them in that order. All and Any read each condition's Completed
 * flag.
 */
using System.Collections;
using System.Collections.Generic;

public class ConditionsCollection : IConditionsCollection
{
	private readonly List<ICondition> _conditions = new List<ICondition>();

	public int Count { get { return _conditions.Count; } }

	public ICondition this[int i] { get { return _conditions[i]; } }

	/// <summary>
	/// Gives true when the collection is empty; three conditions with one incomplete give false.
	/// </summary>
	public bool All
	{
		get
		{
			foreach (var condition in _conditions)
			{
				if (!condition.Completed)
				{
					return false;
				}
			}
			return true;
		}
	}

	/// <summary>
	/// Gives false when the collection is empty; one completed condition is enough for true.
	/// </summary>
	public bool Any
	{
		get
		{
			foreach (var condition in _conditions)
			{
				if (condition.Completed)
				{
					return true;
				}
			}
			return false;
		}
	}

	public void Add(ICondition condition)
	{
		_conditions.Add(condition);
	}

	public bool HasActive<T>() where T : ICondition
	{
		foreach (var condition in _conditions)
		{
			if (condition is T && condition.IsActive)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Returns the first condition of type T or a subtype, or default (null for reference types)
	/// when none matches.
	/// </summary>
	public T Get<T>() where T : ICondition
	{
		foreach (var condition in _conditions)
		{
			if (condition is T)
			{
				return (T)condition;
			}
		}
		return default(T);
	}

	public void Init(IRun run)
	{
		foreach (var condition in _conditions)
		{
			condition.Init(run);
		}
	}

	public void Finish()
	{
		foreach (var condition in _conditions)
		{
			condition.Finish();
		}
	}

	public void TakeSnapshot()
	{
		foreach (var condition in _conditions)
		{
			condition.TakeSnapshot();
		}
	}

	/// <summary>
	/// Unlike TakeSnapshot, reverting and resetting call the variants that also raise a change
	/// notification.
	/// </summary>
	public void RevertToSnapshot()
	{
		foreach (var condition in _conditions)
		{
			condition.RevertToSnapshotAndTriggerChange();
		}
	}

	public void Reset()
	{
		foreach (var condition in _conditions)
		{
			condition.ResetAndTriggerChange();
		}
	}

	public IEnumerator<ICondition> GetEnumerator()
	{
		return _conditions.GetEnumerator();
	}

	IEnumerator IEnumerable.GetEnumerator()
	{
		return GetEnumerator();
	}
}
