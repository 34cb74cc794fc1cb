/*
 * Declares futures with set-only completion and warning callbacks; the generic form passes a T
 * value along, and both carry IFutureBase's warned and complete flags.
 */
using System;

public interface IDelayedFuture : IFutureBase {
	Action OnCompletion {
		set;
	}
	Action<float> OnCompletionWarning {
		set;
	}

	void CompleteWarning (float time);
	/// <summary>
	/// Forces completion without waiting; CompleteWarning raises the warning with a time.
	/// </summary>
	void ForceComplete ();
}

public interface IDelayedFuture<T> : IFutureBase {
	Action<T> OnCompletion {
		set;
	}
	Action<T, float> OnCompletionWarning {
		set;
	}
	
	void CompleteWarning (T t, float time);
	void ForceComplete (T t);
}
