// Stand-in for Unity's UnityEngine.TextAsset: a Resources/<path>.txt file.
namespace UnityEngine
{
	public class TextAsset : Object
	{
		public TextAsset(string text)
		{
			this.text = text;
		}

		public string text { get; }
	}
}
