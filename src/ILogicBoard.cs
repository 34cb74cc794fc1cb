/*
 * Board model: an enumerable grid of pieces with row and column counts, lookup, placement, swaps,
 * adjacency, per-position drops and a chain counter. It also exposes the game stack, stats,
 * command factory, slot statuses, durations, movement manager and board events.
 */
using System.Collections.Generic;

public interface ILogicBoard :IEnumerable<IPiece>
{
	int Rows {get;}
	int Columns {get;}

	List<LevelRequirement> Requirements{ get; }

	bool Contains(PiecePosition pos);
	IGameStack GameStack { get; }	
	IPiece GetPiece(PiecePosition pos);
	IPiece GetPieceUnchecked(PiecePosition pos);

	/// <summary>
	/// SwapPieces, SetPiece and DestroyPiece take pieces, not positions, so each piece brings its
	/// own position.
	/// </summary>
	void SwapPieces(IPiece p1, IPiece p2);

	List<PiecePosition> GetAdjacents(PiecePosition pos);

	/// <summary>
	/// ChainCount is read-only here, and IncreaseChainCount is the only member in this interface
	/// that changes it.
	/// </summary>
	int ChainCount { get;}

	void SetPiece(IPiece piece);

	void DestroyPiece(IPiece piece);

	void IncreaseChainCount();
	void Clear();

	/// <summary>
	/// Drops are kept per position: they are added one at a time, listed by GetDrops, and picked up
	/// with a bool result.
	/// </summary>
	void AddDrop(PiecePosition pos, IDrop drop);
	bool PickUpDrops(PiecePosition pos);
	List<IDrop> GetDrops(PiecePosition pos);

	ILogicBoardStats Stats { get; }
	ICommandFactory CommandFactory { get; }

	List<IPiece> BrokenPieces { get; } 

	ISlotStatusFactory Status { get; }
	IDurationFactory Duration { get; }

	IMovimentManager MovementManager { get; }

	/// <summary>
	/// Like GetAdjacents, this returns a list of positions around the given one.
	/// </summary>
	List<PiecePosition> GetRoundSquare (PiecePosition pos);

	ILogicBoardEvents Events { get; }

	void DebugState();
}
