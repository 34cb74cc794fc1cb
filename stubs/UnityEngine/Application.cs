// Stand-in for Unity's UnityEngine.Application: the data folder (GAME_DATA_DIR), frame rate setting and Quit.
using System;
using System.IO;

namespace UnityEngine
{
	public static class Application
	{
		public static bool isPlaying => true;
		public static int targetFrameRate { get; set; } = -1;

		public static string persistentDataPath
		{
			get
			{
				var dir = Environment.GetEnvironmentVariable("GAME_DATA_DIR");
				if (string.IsNullOrEmpty(dir))
					dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "VikingsGame");
				Directory.CreateDirectory(dir);
				return dir;
			}
		}

		public static void Quit() => Headless.QuitRequested = true;
	}
}
