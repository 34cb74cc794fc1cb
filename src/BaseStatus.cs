/// <summary>
/// Typed base for piece statuses. The untyped Apply returns false for a piece that is not a T and
/// otherwise forwards, and the status always accumulates.
/// </summary>
public abstract class BaseStatus<T> : IPieceStatus where T : IPiece
{
	public virtual bool Apply(T piece)
	{
		return true;
	}

	public virtual void Remove(T piece)
	{
	}

	bool IPieceStatus.Apply(IPiece piece)
	{
		return piece is T && Apply((T)piece);
	}

	void IPieceStatus.Remove(IPiece piece)
	{
		Remove((T)piece);
	}

	public bool CanAcumulate
	{
		get { return true; }
	}
}
