// The game's analytics service, not rebuilt: a plain stand-in that gathers and sends nothing.
public static class DataGathering
{
	public static void Init()
	{
	}
}
