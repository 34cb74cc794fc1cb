/// <summary>
/// A movement manager that can also resolve its requests and return a debug string.
/// </summary>
public interface IRealMovimentManager : IMovimentManager {
	void Resolve ();
	string debug ();
}
