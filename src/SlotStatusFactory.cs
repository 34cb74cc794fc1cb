using System.Collections.Generic;
using System.Linq;

// The statuses on the board's cells: spike traps, poison clouds and anomalies, each hitting its cell.
public class SlotStatusFactory : ISlotStatusFactory
{
	readonly CLogicBoard _board;
	readonly List<SlotStatusInstance> _statuses = new List<SlotStatusInstance>();

	public SlotStatusFactory(CLogicBoard board)
	{
		_board = board;
		board.GameStack.Events.BeforeTick.Register(BeforeTick);
	}

	public SlotStatusInstance this[int i]
	{
		get { return _statuses[i]; }
	}

	public int Count
	{
		get { return _statuses.Count; }
	}

	public void AddSpikeTrap(PiecePosition pos)
	{
		Add(new CellHit(this, pos, 1, 0), DurationFactory.Forever);
	}

	public void AddPoisonCloud(PiecePosition pos, IDuration duration)
	{
		Add(new CellHit(this, pos, 0, 1), duration);
	}

	public void AddAnomaly(PiecePosition pos, int damageIntensity, IDuration duration)
	{
		Add(new CellHit(this, pos, 0, damageIntensity), duration);
	}

	// A new part: the last part's statuses go and the status pieces of this one put theirs.
	public void Reset(IEnumerable<IPiece> pieces)
	{
		foreach (var instance in _statuses.ToArray())
		{
			instance.Status.Destroy();
		}
		foreach (var piece in pieces.OfType<CLogicHoldStatusPiece>().ToList())
		{
			piece.AddStatus();
		}
	}

	public void PieceEntered(IPiece piece)
	{
		foreach (var instance in _statuses.Where(s => s.Position == piece.Position).ToList())
		{
			instance.Status.OnPieceEntered(piece);
		}
	}

	void BeforeTick(ITickStats stats)
	{
		foreach (var instance in _statuses.ToArray())
		{
			instance.Status.BeforeTick(stats);
		}
	}

	void Add(ISlotStatus status, IDuration duration)
	{
		var instance = new SlotStatusInstance(status.Position, status, duration);
		_statuses.Add(instance);
		status.OnDestroy.Register(() => _statuses.Remove(instance));
		duration.OnExpiration.Register(status.Destroy);
	}

	// Empty cells are not hit.
	void Hit(PiecePosition pos, int power)
	{
		if (power > 0 && !_board.GetPiece(pos).IsEmpty)
		{
			((CommandFactory)_board.CommandFactory).Hit(null, pos, HitInfo.DefaultMonsterHit(power), null);
		}
	}

	// Hits the piece that enters the cell and the cell before each tick with the given powers.
	class CellHit : ISlotStatus
	{
		readonly SlotStatusFactory _factory;
		readonly EventSlot _onDestroy = new EventSlot();
		readonly int _enterPower;
		readonly int _tickPower;

		public CellHit(SlotStatusFactory factory, PiecePosition pos, int enterPower, int tickPower)
		{
			_factory = factory;
			Position = pos;
			_enterPower = enterPower;
			_tickPower = tickPower;
		}

		public IEventRegister OnDestroy
		{
			get { return _onDestroy; }
		}

		public PiecePosition Position { get; private set; }

		public void Destroy()
		{
			_onDestroy.Trigger();
		}

		public void BeforeTick(ITickStats stats)
		{
			_factory.Hit(Position, _tickPower);
		}

		public void OnPieceEntered(IPiece piece)
		{
			_factory.Hit(Position, _enterPower);
		}
	}
}
