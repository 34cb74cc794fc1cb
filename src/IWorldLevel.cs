/// <summary>
/// A world entry that wraps a level which can be finished.
/// </summary>
public interface IWorldLevel
{
	void FinishLevel ();

	ILevel Level { get; }
}
