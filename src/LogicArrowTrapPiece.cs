using System;

public abstract class LogicArrowTrapPiece : LogicPiece, IDirectionalAttackPiece
{
	readonly EventSlot _onNorthAttack = new EventSlot();
	readonly EventSlot _onSouthAttack = new EventSlot();
	readonly EventSlot _onWestAttack = new EventSlot();
	readonly EventSlot _onEastAttack = new EventSlot();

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

	public IEventRegister OnNorthAttack { get { return _onNorthAttack; } }
	public IEventRegister OnSouthAttack { get { return _onSouthAttack; } }
	public IEventRegister OnWestAttack { get { return _onWestAttack; } }
	public IEventRegister OnEastAttack { get { return _onEastAttack; } }

	public override bool WillReact(IPiece aggressor)
	{
		throw new NotImplementedException("board play");
	}

	public override void React(IPiece aggressor)
	{
		throw new NotImplementedException("board play");
	}
}
