using UnityEngine;

namespace GALLAVEL.Utils.Unity
{
	public static class Algorithm
	{
		// Deepest first, so an organizer lines up children that are already organized.
		public static void UpdateChildrenOrganizers(GameObject go)
		{
			var organizers = go.GetComponentsInChildren<Organizer>(true);
			for (int i = organizers.Length - 1; i >= 0; i--)
			{
				organizers[i].Organize();
			}
		}

		public static void UpdateParentOrganizers(GameObject go)
		{
			for (var t = go.transform.parent; t != null; t = t.parent)
			{
				var organizer = t.GetComponent<Organizer>();
				if (organizer != null)
				{
					organizer.Organize();
				}
			}
		}
	}
}
