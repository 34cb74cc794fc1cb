// Not Unity API: the control panel of the headless engine, for the player and the tests.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Headless
	{
		static readonly HashSet<KeyCode> s_pendingKeys = new HashSet<KeyCode>();
		static Vector3? s_pendingMouse;
		static bool s_pendingDown, s_pendingUp;

		public static bool QuitRequested { get; internal set; }

		public static IEnumerable<GameObject> Roots => Engine.Roots().ToArray();

		public static void Reset()
		{
			Engine.Reset();
			Time.s_time = 0;
			Time.frameCount = 0;
			s_pendingKeys.Clear();
			s_pendingMouse = null;
			s_pendingDown = s_pendingUp = false;
			Input.s_keys.Clear();
			Input.s_down = Input.s_up = false;
			Input.mousePosition = Vector3.zero;
			Resources.s_cache.Clear();
			PlayerPrefs.Forget();
			Social.Forget();
			QuitRequested = false;
		}

		public static void RegisterScene(string name, Action build) => Engine.s_scenes[name] = build;

		public static void Frame()
		{
			Input.s_keys.Clear();
			Input.s_keys.UnionWith(s_pendingKeys);
			s_pendingKeys.Clear();
			if (s_pendingMouse.HasValue)
				Input.mousePosition = s_pendingMouse.Value;
			Input.s_down = s_pendingDown;
			Input.s_up = s_pendingUp;
			s_pendingMouse = null;
			s_pendingDown = s_pendingUp = false;
			Engine.Frame();
		}

		public static void Run(float seconds)
		{
			for (int i = (int)Math.Ceiling(seconds / Time.Step - 1e-4); i > 0; i--)
				Frame();
		}

		public static void PressKey(KeyCode key) => s_pendingKeys.Add(key);

		public static void MouseDown(float x, float y)
		{
			s_pendingMouse = new Vector3(x, y, 0);
			s_pendingDown = true;
		}

		public static void MouseMove(float x, float y) => s_pendingMouse = new Vector3(x, y, 0);

		public static void MouseUp(float x, float y)
		{
			s_pendingMouse = new Vector3(x, y, 0);
			s_pendingUp = true;
		}

		public static GameObject[] Instantiate(string jsonFile) => ViewReader.InstantiateScene(jsonFile);
	}
}
