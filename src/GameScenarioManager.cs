public static class GameScenarioManager
{
	public static IGameScenarioInstance Current
	{
		get { throw new System.NotImplementedException("level scenery"); }
	}

	public static void StartMusic(EMusicTheme theme)
	{
		throw new System.NotImplementedException("music");
	}
}
