using System;
using System.Collections.Generic;
using UnityEngine;

// A board layout: a slot balance script for each cell and a cap for some piece types.
[Serializable]
public class BalanceAndCap : ILevelLayout
{
	[Serializable]
	public class PieceCap
	{
		public PieceUtils.EType Piece;
		public int Cap;
	}

	private const int COLUMNS = 9;
	private const int ROWS = 5;

	// Row by row, top row first as in the level scripts; cells past the end hold nothing.
	[SerializeField]
	private List<string> _balances = new List<string>();

	[SerializeField]
	private List<PieceCap> _caps = new List<PieceCap>();

	public ISlotBalance Balance(PiecePosition position)
	{
		int i = (ROWS - 1 - position.Y) * COLUMNS + position.X;
		return i >= 0 && i < _balances.Count ? BalanceScriptReader.Read(_balances[i]) : SlotBalanceCapsule.NULL;
	}

	// A type without a cap has no limit.
	public int Cap(PieceUtils.EType piece)
	{
		foreach (var cap in _caps)
		{
			if (cap.Piece == piece)
			{
				return cap.Cap;
			}
		}
		return int.MaxValue;
	}
}
