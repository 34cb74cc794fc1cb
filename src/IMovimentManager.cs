/*
 * Collects movement requests: a piece moving to a destination, a viking walking toward one a
 * number of times, and a swap of two positions.
 */
using System;

public interface IMovimentManager {
	int PossibleCommands { get; }

	/// <summary>
	/// The follow-up action receives a position and defaults to null, so callers can leave it out.
	/// The swap request takes an event trigger instead.
	/// </summary>
	void RegisterMovementInterest (IPiece piece, PiecePosition destination, Action<PiecePosition> afterMoveCommand = null);
	void RegisterVikingWalkDesire (LogicVikingPiece viking, PiecePosition destination, int repetitions);
	void RegisterSwapInterest (PiecePosition a, PiecePosition b, IEventTrigger<PiecePosition, PiecePosition> afterMoveCommand = null);
}
