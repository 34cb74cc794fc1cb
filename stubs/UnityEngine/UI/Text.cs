// Stand-in for Unity's UnityEngine.UI graphics (MaskableGraphic, Text): nothing is drawn headless; a Text keeps its string and measures it by lines.
namespace UnityEngine.UI
{
	public class MaskableGraphic : MonoBehaviour
	{
	}

	public class Text : MaskableGraphic
	{
		public string text = "";
		public int fontSize = 14;

		// No glyphs to lay out: one font-size line per line of text.
		public float preferredHeight { get { return string.IsNullOrEmpty(text) ? 0f : text.Split('\n').Length * fontSize; } }
	}
}
