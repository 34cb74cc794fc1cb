using UnityEngine;

/// <summary>
/// Declares a provider of a gold view object for a piece.
/// </summary>
public interface IGoldViewProvider
{
	GameObject GetView(IPiece piece);
}
