// Stand-in for Unity's UnityEngine.Social, kept on this machine in <persistentDataPath>/social.json: "user" is the platform account of this machine and "accept" whether its user agrees to sign in (otherwise sign-in is refused); the stand-in keeps there, while signed in, the achievements' progress ("achievements": id to percent) and the best score of each leaderboard ("scores"). ShowLeaderboardUI prints the boards.
using System;
using System.IO;
using System.Text.Json.Nodes;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
	public static class Social
	{
		static LocalUser s_localUser = new LocalUser();

		public static ILocalUser localUser { get { return s_localUser; } }

		internal static void Forget() => s_localUser = new LocalUser();

		static string FilePath => Path.Combine(Application.persistentDataPath, "social.json");

		static JsonObject Load() => File.Exists(FilePath) ? JsonNode.Parse(File.ReadAllText(FilePath)).AsObject() : new JsonObject();

		static void Keep(string table, string key, double value, Action<bool> callback)
		{
			if (s_localUser.authenticated)
			{
				var state = Load();
				var kept = state[table] as JsonObject ?? new JsonObject();
				kept[key] = Math.Max(value, kept[key] == null ? double.MinValue : (double)kept[key]);
				state[table] = kept.DeepClone();
				File.WriteAllText(FilePath, state.ToJsonString());
			}
			callback?.Invoke(s_localUser.authenticated);
		}

		public static void ReportProgress(string achievementID, double progress, Action<bool> callback) => Keep("achievements", achievementID, progress, callback);

		public static void ReportScore(long score, string board, Action<bool> callback) => Keep("scores", board, score, callback);

		public static void ShowLeaderboardUI()
		{
			var state = Load();
			foreach (var board in state["scores"] as JsonObject ?? new JsonObject())
				Debug.Log("Leaderboard " + board.Key + ": " + (string)state["user"] + " " + board.Value);
		}

		private class LocalUser : ILocalUser
		{
			public bool authenticated { get; private set; }

			public void Authenticate(Action<bool> callback)
			{
				var state = Load();
				authenticated = state["user"] != null && (bool?)state["accept"] == true;
				callback(authenticated);
			}
		}
	}
}
