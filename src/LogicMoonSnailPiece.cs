public class LogicMoonSnailPiece : CLogicEnemy
{
	readonly EventSlot _onDrainDown = new EventSlot();
	readonly EventSlot _onDrainUp = new EventSlot();
	readonly EventSlot _onDrainLeft = new EventSlot();
	readonly EventSlot _onDrainRight = new EventSlot();
	readonly EventSlot _onMissDrainDown = new EventSlot();
	readonly EventSlot _onMissDrainUp = new EventSlot();
	readonly EventSlot _onMissDrainLeft = new EventSlot();
	readonly EventSlot _onMissDrainRight = new EventSlot();

	public LogicMoonSnailPiece(PiecePosition pos, ILogicBoard board) : this(pos, board, 3)
	{
	}

	protected LogicMoonSnailPiece(PiecePosition pos, ILogicBoard board, int life) : base(pos, board, life)
	{
	}

	public IEventRegister OnDrainDown { get { return _onDrainDown; } }
	public IEventRegister OnDrainUp { get { return _onDrainUp; } }
	public IEventRegister OnDrainLeft { get { return _onDrainLeft; } }
	public IEventRegister OnDrainRight { get { return _onDrainRight; } }
	public IEventRegister OnMissDrainDown { get { return _onMissDrainDown; } }
	public IEventRegister OnMissDrainUp { get { return _onMissDrainUp; } }
	public IEventRegister OnMissDrainLeft { get { return _onMissDrainLeft; } }
	public IEventRegister OnMissDrainRight { get { return _onMissDrainRight; } }
}
