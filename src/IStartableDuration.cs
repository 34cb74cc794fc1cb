/// <summary>
/// A duration that can be started and reports whether it has been started.
/// </summary>
public interface IStartableDuration : IDuration
{
	bool IsStarted { get; }
	void Start();
}
