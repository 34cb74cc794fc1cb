/// <summary>
/// A trap piece that shoots along its fixed Direction. Subclasses supply the projectile's power,
/// its range and the XP. Target is looked up again on every read through CLogicEnemy.VikingAlong.
/// WillReact holds only while CanAttack is free and such a viking exists. React fires the event
/// slot of the trap's direction, indexed by the EDirection value, and then queues a hit command on
/// Target. That hit is a monster hit: it can strike any piece, and the struck piece cannot react.
/// </summary>
public abstract class LogicArrowTrapPiece : LogicPiece, IDirectionalAttackPiece
{
	// By EDirection.
	readonly EventSlot[] _onAttack = { new EventSlot(), new EventSlot(), new EventSlot(), new EventSlot() };

	protected LogicArrowTrapPiece(PiecePosition pos, ILogicBoard board, EDirection direction) : base(pos, board)
	{
		Direction = direction;
	}

	public EDirection Direction { get; private set; }

	protected abstract int ProjectileHitPower { get; }
	protected abstract int ProjectileRange { get; }
	protected abstract uint XP { get; }

	public override bool IsTrap
	{
		get { return true; }
	}

	public IEventRegister OnNorthAttack { get { return _onAttack[(int)EDirection.NORTH]; } }
	public IEventRegister OnSouthAttack { get { return _onAttack[(int)EDirection.SOUTH]; } }
	public IEventRegister OnWestAttack { get { return _onAttack[(int)EDirection.WEST]; } }
	public IEventRegister OnEastAttack { get { return _onAttack[(int)EDirection.EAST]; } }

	// It shoots along its direction at the first piece within range, when that is a viking.
	PiecePosition Target
	{
		get { return CLogicEnemy.VikingAlong(Board, Position, Direction, ProjectileRange); }
	}

	public override bool WillReact(IPiece aggressor)
	{
		return CanAttack.Free && Target != null;
	}

	public override void React(IPiece aggressor)
	{
		_onAttack[(int)Direction].Trigger();
		Board.GameStack.AddCommand(Board.CommandFactory.CreateHitCommand(this, Target, HitInfo.DefaultMonsterHit(ProjectileHitPower), -1));
	}
}
