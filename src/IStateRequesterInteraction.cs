/// <summary>
/// Write side of a request state, with requests tied to owner objects, toggling, and following a
/// boolean state observer.
/// </summary>
public interface IStateRequesterInteraction
{
	void Toggle(object obj);
	void Request(object obj);
	void RequestButDoNotIncrease(object obj);
	void RemoveRequest(object obj);

	void RequestOn (IBoolStateObserver source);

	void IgnoreOn (IBoolStateObserver source);
}
