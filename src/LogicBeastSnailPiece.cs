/// <summary>
/// Boss snail with 20 life and attack power 2 whose reactions alternate. Each React flips _telling,
/// so one call only raises OnTellBegin and the next raises OnTellEnd and runs the base reaction.
/// Its attack queues a beast attack command that reports hits through OnTargetHit and is handed
/// Escape as its callback. Escape moves it through the movement manager and raises OnEscape.
/// </summary>
public class LogicBeastSnailPiece : CLogicEnemy
{
	readonly EventSlot<PiecePosition> _onTargetHit = new EventSlot<PiecePosition>();
	readonly EventSlot _onEscape = new EventSlot();
	readonly EventSlot _onTellBegin = new EventSlot();
	readonly EventSlot _onTellEnd = new EventSlot();
	readonly EventSlot _onRealDeath = new EventSlot();
	/// <summary>
	/// Starts false, so the first React call begins a tell rather than an attack.
	/// </summary>
	bool _telling;

	public LogicBeastSnailPiece(PiecePosition pos, ILogicBoard board) : base(pos, board, 20)
	{
		// The slot is registered on the life component's death event, so OnRealDeath fires along
		// with it.
		Life.OnDeath.Register(_onRealDeath);
	}

	public override bool IsBoss
	{
		get { return true; }
	}

	public IEventRegister<PiecePosition> OnTargetHit { get { return _onTargetHit; } }
	public IEventRegister OnEscape { get { return _onEscape; } }
	public IEventRegister OnTellBegin { get { return _onTellBegin; } }
	public IEventRegister OnTellEnd { get { return _onTellEnd; } }
	public IEventRegister OnRealDeath { get { return _onRealDeath; } }

	protected override int AttackPower
	{
		get { return 2; }
	}

	// Every other turn it tells; on the next it attacks its lane, then escapes to another row.
	public override bool WillReact(IPiece aggressor)
	{
		// Whether it reacts depends only on CanAttack being free, never on who the aggressor is.
		return CanAttack.Free;
	}

	public override void React(IPiece aggressor)
	{
		// Flipping first gives the order tell, attack, tell, attack across successive reactions.
		_telling = !_telling;
		if (_telling)
		{
			_onTellBegin.Trigger();
			return;
		}
		_onTellEnd.Trigger();
		// Only the second reaction of each pair reaches the base reaction and so the attack.
		base.React(aggressor);
	}

	protected override void Attack(PiecePosition target)
	{
		Board.GameStack.AddCommand(Board.CommandFactory.CreateBeastAttackCommand(this, HitInfo.DefaultMonsterHit(AttackPower), new ActionEventCapsule(Escape), _onTargetHit));
	}

	// To the nearest empty cell of its column.
	void Escape()
	{
		// For each distance i it tries Y+i before Y−i, so from Y=2 with rows 1 and 3 both empty it
		// picks 3. If no empty cell exists, nothing moves and OnEscape does not fire.
		for (var i = 1; i < Board.Rows; i++)
		{
			foreach (var y in new[] { Position.Y + i, Position.Y - i })
			{
				var pos = new PiecePosition(Position.X, y);
				if (Board.Contains(pos) && Board.GetPiece(pos).IsEmpty)
				{
					// This only registers a wish for the cell; the move is carried out when the
					// movement manager resolves its wishes.
					Board.MovementManager.RegisterMovementInterest(this, pos);
					_onEscape.Trigger();
					return;
				}
			}
		}
	}
}
