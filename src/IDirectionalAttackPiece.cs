/// <summary>
/// Declares a piece combining life, reaction and position roles, with one attack event for each
/// compass direction.
/// </summary>
public interface IDirectionalAttackPiece : IPiece, IReactablePiece, ILogicLifePiece, IPositionProvider
{
	IEventRegister OnEastAttack { get; }
	IEventRegister OnSouthAttack { get; }
	IEventRegister OnNorthAttack { get; }
	IEventRegister OnWestAttack { get; }
}
