using Debug = UnityEngine.Debug;

/// <summary>
/// A component is linked to at most one piece at a time and keeps that piece's container in sync.
/// </summary>
public abstract class BasePieceComponent : IPieceComponent
{
    private IPiece _connectedPiece;
    private readonly CEventSlot<IPiece> _disconnect = new CEventSlot<IPiece>();
    private readonly CEventSlot<IPiece> _connect = new CEventSlot<IPiece>();
    public IEventRegister<IPiece> OnDisconnection
    {
        //The placeholder here is IPiece rather than type T because the user may want to use the piece for things happening in the interface that will recharge the mana bar for example
        get { return _disconnect; }
    }
    public IEventRegister<IPiece> OnConnection
    {
        get { return _connect; }
    }
    public IPiece ConnectedPiece
    {
        get { return _connectedPiece; }
    }

    public virtual bool IsCompatible( IPiece p )
    {
        return true;
    }

    public void Connect( IPiece p )
    {
        // Ignores null, the piece already held and incompatible pieces, which also stops the loop
        // with the container's Add calling Connect back.
        if ( p == null || p == _connectedPiece || !IsCompatible( p ) ) return;
        if ( _connectedPiece != null )
        {
            // Moving to a new piece first detaches from the old one so it never stays registered
            // in two containers.
            Disconnect();
        }
        _connectedPiece = p;
        p.Components.Add<BasePieceComponent>( this );
        ExecuteConnection( p );
        _connect.Trigger( p );
    }
    protected abstract void ExecuteConnection( IPiece p );

    public void Disconnect()
    {
        IPiece p = _connectedPiece;
        if ( p == null ) return;
        // Cleared before Remove so the container's own Disconnect call returns early instead of
        // recursing.
        _connectedPiece = null;
        p.Components.Remove<BasePieceComponent>( this );
        ExecuteDisconnection( p );
        _disconnect.Trigger( p );
    }
    protected abstract void ExecuteDisconnection( IPiece p );
}
