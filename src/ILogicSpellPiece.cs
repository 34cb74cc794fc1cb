/// <summary>
/// Exposes the energy component of a piece.
/// </summary>
public interface ILogicSpellPiece
{
	EnergyComponent Energy{ get; }
}
