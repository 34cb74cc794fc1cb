/*
 * Weighted piece types for a slot: indexed entries, weight per type, a null-only flag, and a
 * random choice given the set of types over their cap.
 */
using System.Collections.Generic;

public interface ISlotBalance {
	ISlotBalanceData this[int id]{ get; }

	int Count { get; }


	float Weight (PieceUtils.EType piece);

	bool OnlyNull { get; }

	PieceUtils.EType Random (HashSet<PieceUtils.EType> overCap);
}
