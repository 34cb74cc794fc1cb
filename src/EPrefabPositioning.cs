/// <summary>
/// Ways to place a prefab: default position, board, real or tag.
/// </summary>
public enum EPrefabPositioning
{
	DEFAULT_POSITION,
	BOARD,
	REAL,
	TAG
}
