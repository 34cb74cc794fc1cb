/// <summary>
/// Declares a duration with an expiry event and flag, a text code and forced expiry.
/// </summary>
public interface IDuration
{
	IEventRegister OnExpiration { get; }
	bool IsExpired { get; }
	string SuccinctTextCode { get; }
	void ForceExpiration();
}
