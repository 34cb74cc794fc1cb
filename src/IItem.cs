/*
 * Declares a usable item: emptiness, sell price, quick-use flag, use on board positions, primary
 * and secondary valid positions, and focus removal.
 */
using UnityEngine;
using System.Collections.Generic;

public interface IItem
{
	bool IsEmpty { get; }

	uint SellPrice { get; }

    bool QuickUse { get; }

	/// <summary>
	/// Positions are params, so a use may target any number of cells.
	/// </summary>
	bool Use(ILogicBoard board, params PiecePosition [] positions);

	List<PiecePosition> ValidPositions (ILogicBoard board);
	List<PiecePosition> SecondValidPositions (ILogicBoard board);

	void RemoveFocus();
}
