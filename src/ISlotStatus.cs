/// <summary>
/// A status on a board slot with hooks before a tick and when a piece enters. It can be destroyed
/// and raises an event when it is.
/// </summary>
public interface ISlotStatus
{
	IEventRegister OnDestroy { get; }

	void Destroy ();

	PiecePosition Position { get; }

	void BeforeTick (ITickStats stats);

	void OnPieceEntered (IPiece piece);
}
