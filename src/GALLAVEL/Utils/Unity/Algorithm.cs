using UnityEngine;

namespace GALLAVEL.Utils.Unity
{
	// Organizers are components that lay out their children when they receive ORGANIZE.
	public static class Algorithm
	{
		private const string ORGANIZE = "Organize";

		// Deepest first, so an organizer lays out children that are already organized.
		public static void UpdateChildrenOrganizers(GameObject go)
		{
			foreach (Transform child in go.transform)
			{
				UpdateChildrenOrganizers(child.gameObject);
			}
			go.SendMessage(ORGANIZE);
		}

		public static void UpdateParentOrganizers(GameObject go)
		{
			for (var t = go.transform.parent; t != null; t = t.parent)
			{
				t.gameObject.SendMessage(ORGANIZE);
			}
		}
	}
}
