/*
 * Declares board-to-world geometry: lane start points and scales, cell positions from x and y or
 * from a PiecePosition, and exit semaphores keyed by id, bool name and requester.
 */
using UnityEngine;

public interface IBoardGuideLines
{
	void AddExitSemaphore(int id, string boolName, object requester);
	void RemoveExitSemaphore(int id, string boolName, object requester);
	Transform Transform { get; }
	Vector3 GetInitialPosition(int lane);
	Vector3 RealCellPosition(int x, int y);
	Vector3 CellPosition(PiecePosition pos);
	float GetLaneScale(int lane);
	void SetLaneScale(PieceView p);
	/// <summary>
	/// Converts a board y into a real row index.
	/// </summary>
	int RealY(int y);
}
