/// <summary>
/// Board position filter for part events: ANY is 0, AT is 1.
/// </summary>
public enum EPartEventBoardPositionType
{
	ANY,
	AT
}
