/// <summary>
/// Four compass directions; NORTH is set to 0, so SOUTH, WEST and EAST are 1 to 3.
/// </summary>
public enum EDirection
{
	NORTH = 0,
	SOUTH,
	WEST,
	EAST
}
