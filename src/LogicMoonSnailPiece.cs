/// <summary>
/// Enemy with a default life of 3 whose attack queues a hit on its target. The callback heals it by
/// the damage the hit accounted for, then fires one of eight direction events. A drain slot fires
/// when damage was done and a miss slot otherwise, chosen by the direction from the snail to the
/// target.
/// </summary>
public class LogicMoonSnailPiece : CLogicEnemy
{
	// By EDirection: north is up, south down, west left, east right.
	readonly EventSlot[] _onDrain = { new EventSlot(), new EventSlot(), new EventSlot(), new EventSlot() };
	/// <summary>
	/// Indexed the same way as _onDrain.
	/// </summary>
	readonly EventSlot[] _onMissDrain = { new EventSlot(), new EventSlot(), new EventSlot(), new EventSlot() };

	public LogicMoonSnailPiece(PiecePosition pos, ILogicBoard board) : this(pos, board, 3)
	{
	}

	protected LogicMoonSnailPiece(PiecePosition pos, ILogicBoard board, int life) : base(pos, board, life)
	{
	}

	public IEventRegister OnDrainDown { get { return _onDrain[(int)EDirection.SOUTH]; } }
	public IEventRegister OnDrainUp { get { return _onDrain[(int)EDirection.NORTH]; } }
	public IEventRegister OnDrainLeft { get { return _onDrain[(int)EDirection.WEST]; } }
	public IEventRegister OnDrainRight { get { return _onDrain[(int)EDirection.EAST]; } }
	public IEventRegister OnMissDrainDown { get { return _onMissDrain[(int)EDirection.SOUTH]; } }
	public IEventRegister OnMissDrainUp { get { return _onMissDrain[(int)EDirection.NORTH]; } }
	public IEventRegister OnMissDrainLeft { get { return _onMissDrain[(int)EDirection.WEST]; } }
	public IEventRegister OnMissDrainRight { get { return _onMissDrain[(int)EDirection.EAST]; } }

	// It hits the viking next to it and heals itself by the damage done; a hit that does none misses.
	protected override void Attack(PiecePosition target)
	{
		// The direction from the snail's cell to the target is found before queuing. Its
		// EDirection value indexes both four-slot arrays, so it must fall between 0 and 3.
		var dir = CommandFactory.Direction(Position, target);
		Board.GameStack.AddCommand(Board.CommandFactory.CreateHitCommand(this, target, HitInfo.DefaultMonsterHit(AttackPower), -1, new ActionEventCapsule<IHitResult>(result =>
		{
			// Heals by the damage the hit counted, which is zero on a miss.
			Life.Heal(result.AccountedHitPower);
			(result.AccountedHitPower > 0 ? _onDrain : _onMissDrain)[(int)dir].Trigger();
		})));
	}
}
