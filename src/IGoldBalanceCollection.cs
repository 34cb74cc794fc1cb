using UnityEngine;

/// <summary>
/// Declares gold balance lookup for a given piece.
/// </summary>
public interface IGoldBalanceCollection
{
	IGoldBalance GetBalance(IPiece piece);
}
