/// <summary>
/// Actions on a hat selection: EQUIP, RECYCLE, SELECT and INFO.
/// </summary>
public enum EHatSelection
{
	EQUIP,
	RECYCLE,
	SELECT,
	INFO
}
