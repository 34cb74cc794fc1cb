using System;
using System.Collections.Generic;
using UnityEngine;

// The game scene's scenery and its board guide: cell positions from an origin and a cell size, board exits by id.
public class GameScenarioInstance : MonoBehaviour, IGameScenarioInstance, IBoardGuideLines
{
	[SerializeField]
	Vector3 _origin;

	[SerializeField]
	Vector2 _cellSize = new Vector2(1f, 1f);

	// The scale of a lane's pieces falls by this much a lane from the front row.
	[SerializeField]
	float _laneScaleStep;

	[SerializeField]
	List<Animator> _exits = new List<Animator>();

	readonly Dictionary<string, HashSet<object>> _exitRequests = new Dictionary<string, HashSet<object>>();
	ILevelPart _part;

	public IBoardGuideLines Guide { get { return this; } }
	public Transform Transform { get { return transform; } }

	public Vector3 MinOffset { get { throw new NotImplementedException("level scenery"); } }
	public Vector3 MinSize { get { throw new NotImplementedException("level scenery"); } }
	public Vector3 MaxOffset { get { throw new NotImplementedException("level scenery"); } }
	public Vector3 MaxSize { get { throw new NotImplementedException("level scenery"); } }

	public void IgnoreFlag(string flag, object obj)
	{
		throw new NotImplementedException("level scenery");
	}

	public void RequestFlag(string flag, object obj)
	{
		throw new NotImplementedException("level scenery");
	}

	public void RandomizeFlags(IChancesCollection chances)
	{
		throw new NotImplementedException("level scenery");
	}

	public void ClearFlags()
	{
		throw new NotImplementedException("level scenery");
	}

	public void UpdatePart(ILevelPart currentPart)
	{
		_part = currentPart;
	}

	// An exit's animator bool stays on while anything requests it.
	public void AddExitSemaphore(int id, string boolName, object requester)
	{
		var key = id + boolName;
		if (!_exitRequests.ContainsKey(key))
		{
			_exitRequests[key] = new HashSet<object>();
		}
		_exitRequests[key].Add(requester);
		_exits[id].SetBool(boolName, true);
	}

	public void RemoveExitSemaphore(int id, string boolName, object requester)
	{
		var key = id + boolName;
		if (_exitRequests.ContainsKey(key) && _exitRequests[key].Remove(requester) && _exitRequests[key].Count == 0)
		{
			_exits[id].SetBool(boolName, false);
		}
	}

	public Vector3 CellPosition(PiecePosition pos)
	{
		return _origin + new Vector3(pos.X * _cellSize.x, pos.Y * _cellSize.y, 0f);
	}

	public Vector3 RealCellPosition(int x, int y)
	{
		return CellPosition(new PiecePosition(x, RealY(y)));
	}

	// A part with fewer lanes than the board has its rows in the middle of the board.
	public int RealY(int y)
	{
		return _part != null ? _part.virtualY(y) : y;
	}

	// Vikings come in from the cell before the first column.
	public Vector3 GetInitialPosition(int lane)
	{
		return CellPosition(new PiecePosition(-1, lane));
	}

	public float GetLaneScale(int lane)
	{
		return 1f - lane * _laneScaleStep;
	}

	public void SetLaneScale(PieceView p)
	{
		p.transform.localScale = Vector3.one * GetLaneScale(p.LogicPiece.Position.Y);
	}
}
