/// <summary>
/// Declares activating game events for a level part, and deactivating them.
/// </summary>
public interface IGameEventsCollection {
	
	void Activate (ILevelPart part);
	void Deactivate ();
	
}
