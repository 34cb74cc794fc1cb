/// <summary>
/// Hat kinds; DEFAULT is explicitly 0, so NONE is 1 and is not the default value.
/// </summary>
public enum EHatType
{
	DEFAULT = 0,
	NONE,
	BACOSMIC,
	FORTUNE,
	AEGIR,
	COURAGE,
	VOR,
	FREY,
	IRON,
	NI,
	CHEF,
	MJOLNIR,
	BUFFALO,
	POWER,
	RAGNAROK,
	LOKI,
	VIKING
}
