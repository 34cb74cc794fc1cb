/// <summary>
/// Extends the base viking piece with events only, passing its data, cell and board to the base
/// constructor. Each event is a private slot behind a read-only register, so outside code can
/// listen but not fire; the ones carrying a PiecePosition pass the board cell involved. Of them,
/// the mortar target hit is fired through a public method, with the cell the shell lands on.
/// CVikingParty builds this type for any viking whose class is the shooter class and the base
/// viking piece for every other class, so listeners reach these events only after checking the
/// piece's type.
/// </summary>
public class CLogicVikingShooterPiece : LogicVikingPiece
{
	readonly EventSlot _onChieftanPassive = new EventSlot();
	readonly EventSlot _onReloadPassive = new EventSlot();
	readonly EventSlot _onWarlordPassive = new EventSlot();
	readonly EventSlot<PiecePosition> _onMortarTargetHit = new EventSlot<PiecePosition>();
	readonly EventSlot<PiecePosition> _onEnhancedMortarTargetHit = new EventSlot<PiecePosition>();
	readonly EventSlot<PiecePosition> _onMortarRiccochetLeft = new EventSlot<PiecePosition>();
	readonly EventSlot<PiecePosition> _onMortarRiccochetRight = new EventSlot<PiecePosition>();
	readonly EventSlot<PiecePosition> _onMortarRiccochetUp = new EventSlot<PiecePosition>();
	readonly EventSlot<PiecePosition> _onMortarRiccochetDown = new EventSlot<PiecePosition>();
	readonly EventSlot<PiecePosition> _onMonsterExplosion = new EventSlot<PiecePosition>();

	public CLogicVikingShooterPiece(IVikingData data, PiecePosition pos, ILogicBoard board) : base(data, pos, board)
	{
	}

	public IEventRegister OnChieftanPassive { get { return _onChieftanPassive; } }
	public IEventRegister OnReloadPassive { get { return _onReloadPassive; } }
	public IEventRegister OnWarlordPassive { get { return _onWarlordPassive; } }
	public IEventRegister<PiecePosition> OnMortarTargetHit { get { return _onMortarTargetHit; } }
	public IEventRegister<PiecePosition> OnEnhancedMortarTargetHit { get { return _onEnhancedMortarTargetHit; } }
	public IEventRegister<PiecePosition> OnMortarRiccochetLeft { get { return _onMortarRiccochetLeft; } }
	public IEventRegister<PiecePosition> OnMortarRiccochetRight { get { return _onMortarRiccochetRight; } }
	public IEventRegister<PiecePosition> OnMortarRiccochetUp { get { return _onMortarRiccochetUp; } }
	public IEventRegister<PiecePosition> OnMortarRiccochetDown { get { return _onMortarRiccochetDown; } }
	public IEventRegister<PiecePosition> OnMonsterExplosion { get { return _onMonsterExplosion; } }

	// The mortar's shell lands on pos.
	public void TriggerMortarTargetHit(PiecePosition pos)
	{
		_onMortarTargetHit.Trigger(pos);
	}
}
