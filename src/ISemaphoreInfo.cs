/// <summary>
/// Read side of a semaphore: a free flag and block, release and state-change events.
/// </summary>
public interface ISemaphoreInfo
{
	bool Free { get;}

	IEventRegister OnBlock { get; }
	IEventRegister OnRelease { get; }
	IEventRegister<bool> OnStateChange { get; }
}
