using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;

// A board layout: a text of five rows of nine slot balance scripts, top row first, and a cap for some piece types.
[Serializable]
public class BalanceAndCap : ILevelLayout
{
	[Serializable]
	public class PieceCap
	{
		public PieceUtils.EType Piece;
		public int Cap;
	}

	private const int ROWS = 5;

	// A cell is a piece name, "-" or a weighted "{[TYPE,WEIGHT] ...}"; cells past the text hold nothing.
	[SerializeField]
	private TextAsset _script;

	[SerializeField]
	private List<PieceCap> _caps = new List<PieceCap>();

	// The layout's text, which a part's script events may follow.
	public string Script
	{
		get { return _script != null ? _script.text : string.Empty; }
	}

	public ISlotBalance Balance(PiecePosition position)
	{
		var rows = _script != null ? _script.text.Split('\n') : new string[0];
		int row = ROWS - 1 - position.Y;
		var cells = row >= 0 && row < rows.Length ? Regex.Matches(rows[row], @"\{[^}]*\}?|\S+") : null;
		return cells != null && position.X >= 0 && position.X < cells.Count ? BalanceScriptReader.Read(cells[position.X].Value) : SlotBalanceCapsule.NULL;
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
