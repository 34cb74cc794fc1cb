// Stand-in for Fungus's CustomTag: a story text tag and its replacement; the enabled tags are listed in activeCustomTags.
using System.Collections.Generic;
using UnityEngine;

namespace Fungus
{
	public class CustomTag : MonoBehaviour
	{
		public string tagStartSymbol;
		public string tagEndSymbol;
		public string replaceTagStartWith;
		public string replaceTagEndWith;

		public static List<CustomTag> activeCustomTags = new List<CustomTag>();

		void OnEnable()
		{
			activeCustomTags.Add(this);
		}

		void OnDisable()
		{
			activeCustomTags.Remove(this);
		}
	}
}
