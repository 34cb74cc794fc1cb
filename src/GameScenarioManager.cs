using UnityEngine;

public static class GameScenarioManager
{
	public static IGameScenarioInstance Current
	{
		get { return Guaranteed<GameScenarioInstance>.Instance; }
	}

	// Each theme's track is the Introloop asset Music/<theme>.
	public static void StartMusic(EMusicTheme theme)
	{
		IntroLoopPlayManager.Play(Resources.Load<IntroloopAudio>("Music/" + theme));
	}
}
