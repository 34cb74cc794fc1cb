// The game music, played by Introloop's player, which keeps it across scene loads: playing a track stops the one before it.
public static class IntroLoopPlayManager
{
	public static void Play(IntroloopAudio music)
	{
		IntroloopPlayer.Instance.Play(music);
	}

	public static void Stop()
	{
		IntroloopPlayer.Instance.Stop();
	}
}
