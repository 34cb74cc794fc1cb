/// <summary>
/// Typed component base. IsCompatible accepts only pieces of type T, so the casts in the sealed
/// overrides hold for pieces that pass Connect's check, and subclasses handle T directly.
/// </summary>
public abstract class PieceComponent<T> : BasePieceComponent
    where T : IPiece
{
    public override bool IsCompatible( IPiece p )
    {
        return p is T;
    }

    protected sealed override void ExecuteConnection( IPiece p )
    {
        ExecuteConnection( (T)p );
    }
    protected abstract void ExecuteConnection( T p );

    protected sealed override void ExecuteDisconnection( IPiece p )
    {
        ExecuteDisconnection( (T)p );
    }
    protected abstract void ExecuteDisconnection( T p );
}
