/// <summary>
/// Write side of a semaphore, with blocks and releases tied to an owner object.
/// </summary>
public interface ISemaphoreInterection
{
	void Block(object obj);
	void BlockButDoNotIncrease(object obj);
	void Release(object obj);
}
