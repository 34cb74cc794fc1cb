/// <summary>
/// Link play moments, PRE_TICK as 0 and POS_TICK as 1.
/// </summary>
public enum ELinkPlayMoment
{
	PRE_TICK,
	POS_TICK
}
