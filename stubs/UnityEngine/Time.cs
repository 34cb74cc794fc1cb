// Stand-in for Unity's UnityEngine.Time: the headless clock, one fixed step of 1/30 s a frame.
namespace UnityEngine
{
	public static class Time
	{
		internal const float Step = 1f / 30f;
		internal static double s_time;

		public static float timeScale => 1f;
		public static float deltaTime => Step;
		public static float unscaledDeltaTime => Step;
		public static float time => (float)s_time;
		public static float unscaledTime => (float)s_time;
		internal static int frameCount;
	}
}
