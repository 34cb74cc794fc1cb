// Stand-in for Unity's UnityEngine.RectTransform: a Transform with the size the UI scripts set.
namespace UnityEngine
{
	public class RectTransform : Transform
	{
		public Vector2 sizeDelta { get; set; }
	}
}
