/// <summary>
/// Quest goal kinds, numbered in declaration order from COMPLETE_LEVEL as 0.
/// </summary>
public enum EQuestType
{
	COMPLETE_LEVEL,
	COMPLETE_WORLD,
	GET_GOLD,
	SAVE_GOLD,
	GET_FUEL,
	SAVE_FUEL,
	VIKING_LEVEL_UP,
	HIRE_VIKING,
	BUY_ITEM,
	ACQUIRE_ITEM,
	DEFEAT_MONSTERS,
	OPEN_CHESTS,
	COMPLETE_VALHALLA_RANK
}
