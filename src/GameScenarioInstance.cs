using System.Collections.Generic;
using UnityEngine;

// The game scene's scenery (its bounds, the flagged scenery objects) and its board guide: cell positions from an
// origin and a cell size, board exits by id.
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

	// The scenery objects that a flag, their name, shows.
	[SerializeField]
	List<GameObject> _flags = new List<GameObject>();

	[SerializeField]
	Vector3 _minOffset;
	[SerializeField]
	Vector3 _minSize;
	[SerializeField]
	Vector3 _maxOffset;
	[SerializeField]
	Vector3 _maxSize;

	readonly Dictionary<string, HashSet<object>> _exitRequests = new Dictionary<string, HashSet<object>>();
	readonly Dictionary<string, HashSet<object>> _flagRequests = new Dictionary<string, HashSet<object>>();
	readonly Dictionary<string, HashSet<object>> _flagIgnores = new Dictionary<string, HashSet<object>>();
	readonly HashSet<string> _drawnFlags = new HashSet<string>();
	ILevelPart _part;

	public IBoardGuideLines Guide { get { return this; } }
	public Transform Transform { get { return transform; } }

	public Vector3 MinOffset { get { return _minOffset; } }
	public Vector3 MinSize { get { return _minSize; } }
	public Vector3 MaxOffset { get { return _maxOffset; } }
	public Vector3 MaxSize { get { return _maxSize; } }

	public void IgnoreFlag(string flag, object obj)
	{
		Requests(_flagIgnores, flag).Add(obj);
		ShowFlags();
	}

	public void RequestFlag(string flag, object obj)
	{
		Requests(_flagRequests, flag).Add(obj);
		ShowFlags();
	}

	// Each flag's scenery is drawn by its chance; a flag with no chance is not drawn.
	public void RandomizeFlags(IChancesCollection chances)
	{
		_drawnFlags.Clear();
		foreach (var flag in _flags)
		{
			var chance = chances.GetChance(flag.name);
			if (chance.HasValue && Random.Range(0f, 1f) < chance.Value)
			{
				_drawnFlags.Add(flag.name);
			}
		}
		ShowFlags();
	}

	public void ClearFlags()
	{
		_flagRequests.Clear();
		_flagIgnores.Clear();
		_drawnFlags.Clear();
		ShowFlags();
	}

	static HashSet<object> Requests(Dictionary<string, HashSet<object>> requests, string flag)
	{
		if (!requests.ContainsKey(flag))
		{
			requests[flag] = new HashSet<object>();
		}
		return requests[flag];
	}

	// A flag's scenery shows while it is requested or drawn, and no one ignores it.
	void ShowFlags()
	{
		foreach (var flag in _flags)
		{
			bool on = _drawnFlags.Contains(flag.name) || Requests(_flagRequests, flag.name).Count > 0;
			flag.SetActive(on && Requests(_flagIgnores, flag.name).Count == 0);
		}
	}

	public void UpdatePart(ILevelPart currentPart)
	{
		_part = currentPart;
	}

	// An exit's animator bool stays on while anything requests it.
	public void AddExitSemaphore(int id, string boolName, object requester)
	{
		Requests(_exitRequests, id + boolName).Add(requester);
		_exits[id].SetBool(boolName, true);
	}

	public void RemoveExitSemaphore(int id, string boolName, object requester)
	{
		var requests = Requests(_exitRequests, id + boolName);
		if (requests.Remove(requester) && requests.Count == 0)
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
