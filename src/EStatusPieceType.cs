/// <summary>
/// Status piece kinds; NONE is 0 and SPIKE_TRAP is 1.
/// </summary>
public enum EStatusPieceType
{
	NONE = 0,
	SPIKE_TRAP
}
