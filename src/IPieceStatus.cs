/// <summary>
/// A status applied to and removed from a piece, with a flag for whether it can accumulate.
/// </summary>
public interface IPieceStatus
{
	bool Apply(IPiece piece);
	void Remove(IPiece piece);

	bool CanAcumulate{ get; }
}
