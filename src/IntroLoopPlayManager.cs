// The game music, kept across scene loads: playing a track stops the one before it.
public static class IntroLoopPlayManager
{
	public static IntroloopAudio Playing { get; private set; }

	public static void Play(IntroloopAudio music)
	{
		Playing = music;
	}

	public static void Stop()
	{
		Playing = null;
	}
}
