// Stand-in for Unity's inspector and serialization attributes (SerializeField, HideInInspector, Range, TextArea, Tooltip, ExecuteInEditMode, AddComponentMenu).
using System;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }

	public sealed class HideInInspector : Attribute { }

	public sealed class RangeAttribute : Attribute
	{
		/// <summary>
		/// The bounds are dropped here, while Unity's RangeAttribute keeps them in its public min
		/// and max fields.
		/// </summary>
		public RangeAttribute(float min, float max) { }
	}

	public sealed class TextAreaAttribute : Attribute
	{
		public TextAreaAttribute(int minLines, int maxLines) { }
	}

	public sealed class TooltipAttribute : Attribute
	{
		public TooltipAttribute(string tooltip) { }
	}

	public sealed class ExecuteInEditMode : Attribute { }

	public sealed class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}
}
