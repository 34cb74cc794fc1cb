/// <summary>
/// Lists the platform API options: NONE, STEAM and GOG.
/// </summary>
public enum API
{
	NONE,
	STEAM,
	GOG
}
