/// <summary>
/// Accepts objects that request on-demand updates.
/// </summary>
public interface IUpdaterOnDemand
{
	void RequestUpdate (IUpdatableOnDemand updateRequester);
}
