/// <summary>
/// Path visibility kinds; NORMAL is 0, HIDDEN 1, SUPER_HIDDEN 2.
/// </summary>
public enum EPathType
{
	NORMAL = 0,
	HIDDEN,
	SUPER_HIDDEN
}
