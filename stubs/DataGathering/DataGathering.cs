// Stand-in for the game's analytics service, not rebuilt: gathers and sends nothing.
public static class DataGathering
{
	public static void Init()
	{
	}
}
