/// <summary>
/// Called with a piece as a selection callback.
/// </summary>
public interface ISelectionEventListener
{
	void Call(IPiece pice);
}
