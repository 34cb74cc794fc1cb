/// <summary>
/// A component that connects to a compatible piece, keeps track of it, and raises events when it
/// connects or disconnects.
/// </summary>
public interface IPieceComponent
{
	bool IsCompatible(IPiece p);
	void Connect (IPiece p);
	void Disconnect ();

	IPiece ConnectedPiece { get; }

	IEventRegister<IPiece> OnDisconnection { get; }
	IEventRegister<IPiece> OnConnection { get; }
}
