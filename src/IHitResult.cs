/*
 * Declares a hit result with its initial and accounted power and target piece.
 */
using UnityEngine;

public interface IHitResult {
	int InitialHitPower { get; }
	int AccountedHitPower { get; }
	IPiece Target { get; }
}
