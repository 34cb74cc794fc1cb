public class LogicBeastSnailPiece : CLogicEnemy
{
	readonly EventSlot<PiecePosition> _onTargetHit = new EventSlot<PiecePosition>();
	readonly EventSlot _onEscape = new EventSlot();
	readonly EventSlot _onTellBegin = new EventSlot();
	readonly EventSlot _onTellEnd = new EventSlot();
	readonly EventSlot _onRealDeath = new EventSlot();

	public LogicBeastSnailPiece(PiecePosition pos, ILogicBoard board) : base(pos, board, 20)
	{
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
}
