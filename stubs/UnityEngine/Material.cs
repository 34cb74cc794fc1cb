// Stand-in for Unity's art types Material and Sprite (blank placeholders headless); a material keeps the properties set on it.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Material : Object
	{
		private readonly Dictionary<string, object> _properties = new Dictionary<string, object>();

		public Material()
		{
		}

		public Material(Material source)
		{
			name = source.name;
			_properties = new Dictionary<string, object>(source._properties);
		}

		public void SetColor(string name, Color value)
		{
			_properties[name] = value;
		}

		public void SetTextureOffset(string name, Vector2 value)
		{
			_properties[name + ".offset"] = value;
		}

		public void SetTextureScale(string name, Vector2 value)
		{
			_properties[name + ".scale"] = value;
		}
	}

	public class Sprite : Object
	{
	}

	public enum SpriteAlignment
	{
		Center,
		TopLeft,
		TopCenter,
		TopRight,
		LeftCenter,
		RightCenter,
		BottomLeft,
		BottomCenter,
		BottomRight
	}
}
