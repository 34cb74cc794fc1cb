// Stand-in for Unity's UnityEngine.Gizmos and UnityEngine.GUI: editor and immediate-mode drawing, of which nothing shows headless.
namespace UnityEngine
{
	public static class Gizmos
	{
		public static void DrawWireSphere(Vector3 center, float radius)
		{
		}
	}

	public static class GUI
	{
		public static Color color = Color.white;
	}
}
