/// <summary>
/// Groups of vikings that can receive an XP reward, numbered 0 to 3.
/// </summary>
public enum EXpRewardType
{
	PARTY_ON_SHIP,
	VIKINGS_ALREADY_PLAYED_ON_LEVEL,
	VIKINGS_ON_PART,
	ALL_VIKINGS
}
