// Stand-in for Unity's UnityEngine.Input: keys and mouse as the headless player feeds them (see Headless).
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Input
	{
		internal static readonly HashSet<KeyCode> s_keys = new HashSet<KeyCode>();
		internal static bool s_down, s_up;

		public static Vector3 mousePosition { get; internal set; }

		public static bool GetKeyDown(KeyCode key) => s_keys.Contains(key);
		public static bool GetMouseButtonDown(int button) => button == 0 && s_down;
		public static bool GetMouseButtonUp(int button) => button == 0 && s_up;
	}
}
