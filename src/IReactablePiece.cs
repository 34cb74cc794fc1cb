/*
 * A positioned piece that tells whether it will react to an aggressor, and reacts.
 */
using UnityEngine;

public interface IReactablePiece : IPositionProvider{
	PiecePosition Position { get; }
	
	bool WillReact(IPiece aggressor);

	void React (IPiece aggressor);
}
