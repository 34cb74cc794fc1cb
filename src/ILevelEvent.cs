/// <summary>
/// A level event that is activated against a level part, deactivated, and triggered with a board
/// event.
/// </summary>
public interface ILevelEvent {
	void Trigger(IBoardEvent ev);

	bool Activate(ILevelPart partData);
	bool Deactivate ();
}
