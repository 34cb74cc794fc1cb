/// <summary>
/// Level part event kinds, numbered in declaration order from BEGIN as 0.
/// </summary>
public enum EPartEventType
{
	BEGIN,
	EXIT,
	SET,
	DESTROY,
	CAST,
	OPEN_BACKPACK,
	CLOSE_BACKPACK,
	USE_ITEM,
	BEFORE_VIKING_FINISH,
	AFTER_BEGIN,
	ON_BOSS_REAL_DEATH
}
