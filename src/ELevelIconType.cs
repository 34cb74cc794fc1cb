/// <summary>
/// Level node icon kinds; WorldNodeIconDefinition.GetSkin picks a color set for each.
/// </summary>
public enum ELevelIconType
{
	NORMAL,
	HIDDEN,
	SUPER_HIDDEN,
	OPTIONAL,
	STORE,
	TAVERN,
	OTHER_WORLD,
	VALHALLA
}
