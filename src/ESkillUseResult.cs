/// <summary>
/// Skill use outcome: NOT_USED is 0, CANCEL 1, USED 2.
/// </summary>
public enum ESkillUseResult
{
	NOT_USED,
	CANCEL,
	USED
}
