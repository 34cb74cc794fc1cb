/*
 * Declares drag effect tracking: update position, clear, and read the last position.
 */
using UnityEngine;

public interface IDragEffectManager {
	void UpdatePosition(PiecePosition position);
	void Clear ();
	PiecePosition GetLastPosition();
}
