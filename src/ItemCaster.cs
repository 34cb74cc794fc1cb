using System;
using System.Collections.Generic;

// A backpack item aimed at the board: each cell picked must be one the item offers at that moment, and the
// item is given all the cells picked so far (a teleport takes its piece, then where it goes).
public class ItemCaster : ICaster
{
	private readonly IItem _item;
	private readonly ILogicBoard _board;
	private readonly Func<PiecePosition[], bool> _use;
	private readonly List<PiecePosition> _picks = new List<PiecePosition>();

	public ItemCaster(IItem item, ILogicBoard board, Func<PiecePosition[], bool> use)
	{
		_item = item;
		_board = board;
		_use = use;
	}

	public PiecePosition Position
	{
		get { return _picks.Count > 0 ? _picks[0] : PiecePosition.Null; }
	}

	public List<PiecePosition> ValidPositions
	{
		get { return _item.ValidPositions(_board); }
	}

	public List<PiecePosition> SecondValidPositions
	{
		get { return _item.SecondValidPositions(_board); }
	}

	public string SkillName
	{
		get { return _item.ToString(); }
	}

	public bool Use(params PiecePosition[] positions)
	{
		foreach (var position in positions)
		{
			if (!ValidPositions.Contains(position))
			{
				return false;
			}
			_picks.Add(position);
			if (_use(_picks.ToArray()))
			{
				return true;
			}
		}
		return false;
	}

	public void RemoveFocus()
	{
		_item.RemoveFocus();
	}
}
