/// <summary>
/// Binds a status to a piece, with a validity flag and an expiration event.
/// </summary>
public interface IPieceStatusInstance
{
	IPiece Piece { get; }
	IPieceStatus Status { get; }
	bool Valid { get; }

	IEventRegister OnExpiration { get; }
}
