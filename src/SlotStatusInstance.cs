/// <summary>
/// Immutable record pairing a slot status with its board position and its duration;
/// SlotStatusFactory keeps one per active status.
/// </summary>
public class SlotStatusInstance : ISlotStatusInstance
{
	public SlotStatusInstance(PiecePosition position, ISlotStatus status, IDuration duration)
	{
		Position = position;
		Status = status;
		Duration = duration;
	}

	public PiecePosition Position { get; private set; }
	public ISlotStatus Status { get; private set; }
	public IDuration Duration { get; private set; }
}
