/// <summary>
/// Backpack variants; NORMAL is 0 and BLUE is 1.
/// </summary>
public enum EBackpackType {
	NORMAL,
	BLUE
}
