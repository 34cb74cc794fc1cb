/// <summary>
/// A reward that can be given and described.
/// </summary>
public interface IReward {

	void Give ();

	string Description { get; }
}
