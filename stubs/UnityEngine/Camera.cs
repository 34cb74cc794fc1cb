// Stand-in for Unity's UnityEngine.Camera, Screen and QualitySettings: a fixed 1280x720 screen seen by orthographic cameras looking along +z.
namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;

		public static Camera main { get { return FindObjectOfType<Camera>(); } }

		public float aspect { get { return (float)Screen.width / Screen.height; } }

		public Ray ScreenPointToRay(Vector3 position)
		{
			Vector3 origin = transform.position;
			origin.x += (position.x / Screen.width - 0.5f) * 2f * orthographicSize * aspect;
			origin.y += (position.y / Screen.height - 0.5f) * 2f * orthographicSize;
			return new Ray(origin, new Vector3(0f, 0f, 1f));
		}
	}

	public static class Screen
	{
		public static int width { get { return 1280; } }
		public static int height { get { return 720; } }
	}

	public static class QualitySettings
	{
		public static int vSyncCount;
	}
}
