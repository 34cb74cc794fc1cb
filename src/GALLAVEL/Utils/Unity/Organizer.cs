using System.Collections.Generic;
using UnityEngine;

namespace GALLAVEL.Utils.Unity
{
	// Lines up its active children one _spacing apart along _type (DIAGONAL steps right and down).
	// _align places the line along its axis: Top starts it at this object, Center centres it, Bottom ends it.
	public class Organizer : MonoBehaviour
	{
		[SerializeField] private EOrganizerType _type;
		[SerializeField] private EOrganizerSort _sort;
		[SerializeField] private EVerticalAlign _align = EVerticalAlign.Center;
		[SerializeField] private Vector2 _spacing = Vector2.one;

		public void Organize()
		{
			var items = new List<Transform>();
			foreach (Transform child in transform)
			{
				if (child.gameObject.activeSelf)
				{
					items.Add(child);
				}
			}
			if (_sort == EOrganizerSort.INVERSE)
			{
				items.Reverse();
			}
			var step = new Vector3(_type == EOrganizerType.VERTICAL ? 0f : _spacing.x, _type == EOrganizerType.HORIZONTAL ? 0f : -_spacing.y, 0f);
			var start = step * ((1 - items.Count) * (int)_align / 2f);
			for (int i = 0; i < items.Count; i++)
			{
				var position = start + step * i;
				position.z = items[i].localPosition.z;
				items[i].localPosition = position;
			}
		}
	}
}
