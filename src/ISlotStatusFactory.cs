/// <summary>
/// Indexed slot status instances, plus calls that add spike traps, poison clouds with a duration,
/// and anomalies with a damage intensity and duration.
/// </summary>
public interface ISlotStatusFactory
{
	SlotStatusInstance this[int i]{ get; }
	int Count { get; }

	void AddSpikeTrap (PiecePosition pos);

	void AddPoisonCloud (PiecePosition pos, IDuration duration);

	void AddAnomaly (PiecePosition pos, int damageIntensity, IDuration duration);
}
