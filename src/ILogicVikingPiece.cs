/// <summary>
/// A viking board piece with a mutable life, energy, base and current attack power, and viking
/// events.
/// </summary>
public interface ILogicVikingPiece : IPiece
{
	ILife Life{ get; }
	EnergyComponent Energy{ get; }
	int AttackPower { get; }
	int CurrentAttackPower { get; }

	IVikingEvents Events { get; }
}
