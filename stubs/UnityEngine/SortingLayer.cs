// Stand-in for Unity's UnityEngine.SortingLayer: the project's sorting layers (the names of the game's ESortLayers), id = index.
namespace UnityEngine
{
	public struct SortingLayer
	{
		private static readonly string[] Names = { "Default", "Background", "Game", "Interface", "Notification", "Popup" };

		public int id { get; private set; }

		public static SortingLayer[] layers
		{
			get
			{
				var result = new SortingLayer[Names.Length];
				for (int i = 0; i < result.Length; i++)
					result[i].id = i;
				return result;
			}
		}

		// An unknown name gives the Default layer.
		public static int NameToID(string name)
		{
			return System.Math.Max(0, System.Array.IndexOf(Names, name));
		}

		internal static string IDToName(int id)
		{
			return id >= 0 && id < Names.Length ? Names[id] : "";
		}
	}
}
