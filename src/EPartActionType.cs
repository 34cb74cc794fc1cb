/// <summary>
/// Level part action kinds; values follow declaration order, starting at 0.
/// </summary>
public enum EPartActionType 
{
	MESSAGE,
	SCENE_EVENT,
	PREFAB,
	POPUP,
	DONT_USE,        
	DIALOG,
	GIVE_XP,
	PIECE_DESCRIPTION
}
