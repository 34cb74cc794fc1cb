/// <summary>
/// Receives calls when something is selected or unselected.
/// </summary>
public interface ISelectionEventBroadcaster
{
	void OnSelection();
	void OnUnselection ();
}
