/// <summary>
/// Updated with a time delta, returning a bool.
/// </summary>
public interface IUpdatableOnDemand
{
	bool Update (float delta);
}
