/*
 * Holds piece types with weights and draws one at random in proportion to its weight, skipping
 * types over their cap. It is built empty, with one type at weight 1, or from a weight table.
 * Weight answers 0 for absent types, and OnlyNull is true when every entry is EMPTY, which an
 * empty list also satisfies.
 */
using System.Collections.Generic;

// Weighted choice of piece types for one board slot.
public class SlotBalanceCapsule : ISlotBalance
{
	private class SlotBalanceData : ISlotBalanceData
	{
		public SlotBalanceData(PieceUtils.EType piece, float weight)
		{
			Piece = piece;
			Weight = weight;
		}

		public PieceUtils.EType Piece { get; private set; }
		public float Weight { get; private set; }
	}

	/// <summary>
	/// Shared empty instance: its total weight is 0, so its Random always returns EMPTY.
	/// </summary>
	public static readonly SlotBalanceCapsule NULL = new SlotBalanceCapsule();

	private readonly List<SlotBalanceData> _data = new List<SlotBalanceData>();

	public SlotBalanceCapsule()
	{
	}

	public SlotBalanceCapsule(PieceUtils.EType piece)
	{
		_data.Add(new SlotBalanceData(piece, 1f));
	}

	public SlotBalanceCapsule(Dictionary<PieceUtils.EType, float> weights)
	{
		foreach (var pair in weights)
		{
			_data.Add(new SlotBalanceData(pair.Key, pair.Value));
		}
	}

	public ISlotBalanceData this[int id] { get { return _data[id]; } }

	public int Count { get { return _data.Count; } }

	public float Weight(PieceUtils.EType piece)
	{
		foreach (var data in _data)
		{
			if (data.Piece == piece)
			{
				return data.Weight;
			}
		}
		return 0f;
	}

	public bool OnlyNull
	{
		get
		{
			foreach (var data in _data)
			{
				if (data.Piece != PieceUtils.EType.EMPTY)
				{
					return false;
				}
			}
			return true;
		}
	}

	// Draws by weight among the pieces not over their cap; EMPTY when none is left.
	public PieceUtils.EType Random(HashSet<PieceUtils.EType> overCap)
	{
		// The first pass sums only the eligible weights, so capped or zero-weight entries take no
		// share of the roll.
		float total = 0f;
		foreach (var data in _data)
		{
			if (data.Weight > 0f && !overCap.Contains(data.Piece))
			{
				total += data.Weight;
			}
		}
		if (total <= 0f)
		{
			return PieceUtils.EType.EMPTY;
		}
		// For example, with weights A 1 and B 3 and K10Random.Value 0.5, roll is 2: A leaves 1,
		// then B leaves -1 and is chosen.
		float roll = K10Random.Value * total;
		var result = PieceUtils.EType.EMPTY;
		foreach (var data in _data)
		{
			if (data.Weight > 0f && !overCap.Contains(data.Piece))
			{
				// result is set before the check, so if roll never drops below zero, the last
				// eligible entry is returned.
				result = data.Piece;
				roll -= data.Weight;
				if (roll < 0f)
				{
					break;
				}
			}
		}
		return result;
	}
}
