/*
 * Stores the value and time of the first warning and flags each stage, so callbacks set late are
 * replayed at once. ForceComplete runs the warning stage first, with time 0, if it has not
 * happened, then completes with the stored value. The non-generic interface maps onto the same
 * stages using default(T).
 */
using System;

// Warned first (the value and how long until completion), then completed. A callback set after its
// stage has passed runs at once.
public class TwoStageFuture<T> : IDelayedFuture<T>, IDelayedFuture
{
	private Action<T> _onCompletion;
	private Action<T, float> _onCompletionWarning;
	private T _value;
	private float _time;

	public bool IsWarned { get; private set; }
	public bool IsComplete { get; private set; }

	public Action<T> OnCompletion
	{
		set
		{
			// Setting a callback replaces any earlier one rather than adding to it.
			_onCompletion = value;
			if (IsComplete)
			{
				value(_value);
			}
		}
	}

	public Action<T, float> OnCompletionWarning
	{
		set
		{
			_onCompletionWarning = value;
			if (IsWarned)
			{
				value(_value, _time);
			}
		}
	}

	Action IDelayedFuture.OnCompletion
	{
		set { OnCompletion = t => value(); }
	}

	Action<float> IDelayedFuture.OnCompletionWarning
	{
		set { OnCompletionWarning = (t, time) => value(time); }
	}

	public void CompleteWarning(T t, float time)
	{
		// Repeat warnings are ignored, so the first value and time stay.
		if (IsWarned)
		{
			return;
		}
		IsWarned = true;
		_value = t;
		_time = time;
		_onCompletionWarning?.Invoke(t, time);
	}

	public void ForceComplete(T t)
	{
		if (IsComplete)
		{
			return;
		}
		CompleteWarning(t, 0f);
		IsComplete = true;
		// Passes _value, not t, so after an earlier warning the t given here is dropped.
		_onCompletion?.Invoke(_value);
	}

	void IDelayedFuture.CompleteWarning(float time)
	{
		CompleteWarning(default(T), time);
	}

	void IDelayedFuture.ForceComplete()
	{
		ForceComplete(default(T));
	}
}
