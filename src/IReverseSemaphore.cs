/// <summary>
/// This semaphore is a reverse semaphore:
/// it goes from an disabled state to an enabled state
/// </summary>
public interface IReverseSemaphore
{
	/// <summary>
	/// Requests are tied to an object, so each requester can later remove its own.
	/// </summary>
	void Request(object obj);

	void RequestButDoNotIncrease(object obj);
	void RemoveRequest(object obj);

	bool Requested { get; }

	IEventRegister OnRequest { get; }
	IEventRegister OnIgnore { get; }
	IEventRegister<bool> OnStateChange { get; }
}
