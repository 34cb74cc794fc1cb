/// <summary>
/// Declares flags reporting whether a future is warned or complete.
/// </summary>
public interface IFutureBase {
	bool IsWarned { get; }
	bool IsComplete { get; }
}
