/// <summary>
/// While SKIP is set, levels do not activate their parts' scripted events.
/// </summary>
public static class Cutscenes
{
	public static bool SKIP;
}
