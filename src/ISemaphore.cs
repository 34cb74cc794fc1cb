/// <summary>
/// Joins ISemaphoreInfo and ISemaphoreInterection, adding no members.
/// </summary>
public interface ISemaphore : ISemaphoreInfo, ISemaphoreInterection
{
}
