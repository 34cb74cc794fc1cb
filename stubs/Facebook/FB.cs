// Stand-in for the Facebook SDK's Facebook.Unity.FB, kept on this machine in <persistentDataPath>/facebook.json: "user" ({"id", "name"}) is the account of this machine and "accept" the permissions its user grants when asked (a login asking for none of them, or with no user, is cancelled); the stand-in keeps there the permissions granted and the app's scores ({"user", "score"}: the user's and the friends'). It answers a second after each call, through its plugin object, as over a network.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using UnityEngine;

namespace Facebook.Unity
{
	public static class FB
	{
		const float Latency = 1f;

		static Plugin s_plugin;

		public static bool IsInitialized => s_plugin != null && s_plugin.Initialized;

		public static bool IsLoggedIn => AccessToken.CurrentAccessToken != null;

		internal static AccessToken Token => s_plugin != null ? s_plugin.Token : null;

		static string FilePath => Path.Combine(Application.persistentDataPath, "facebook.json");

		static JsonObject Load() => File.Exists(FilePath) ? JsonNode.Parse(File.ReadAllText(FilePath)).AsObject() : new JsonObject();

		static List<string> Strings(JsonNode node) => node == null ? new List<string>() : node.AsArray().Select(n => (string)n).ToList();

		public static void Init()
		{
			if (s_plugin != null)
				return;
			var go = new GameObject("UnityFacebookSDKPlugin");
			UnityEngine.Object.DontDestroyOnLoad(go);
			s_plugin = go.AddComponent<Plugin>();
			Later(() =>
			{
				s_plugin.Initialized = true;
				RestoreToken(Load());
			});
		}

		public static void LogInWithReadPermissions(IEnumerable<string> permissions, FacebookDelegate<ILoginResult> callback) => LogIn(permissions, callback);

		public static void LogInWithPublishPermissions(IEnumerable<string> permissions, FacebookDelegate<ILoginResult> callback) => LogIn(permissions, callback);

		static void LogIn(IEnumerable<string> permissions, FacebookDelegate<ILoginResult> callback)
		{
			Later(() =>
			{
				var state = Load();
				var accepted = permissions.Intersect(Strings(state["accept"])).ToList();
				if (state["user"] == null || accepted.Count == 0)
				{
					callback(new Result(null, true, null));
					return;
				}
				state["granted"] = new JsonArray(Strings(state["granted"]).Union(accepted).Select(p => (JsonNode)p).ToArray());
				File.WriteAllText(FilePath, state.ToJsonString());
				RestoreToken(state);
				callback(new Result(null, false, "{\"user_id\":\"" + Token.UserId + "\"}"));
			});
		}

		static void RestoreToken(JsonObject state)
		{
			var granted = Strings(state["granted"]);
			if (state["user"] != null && granted.Count > 0)
				s_plugin.Token = new AccessToken((string)state["user"]["id"], granted);
		}

		public static void API(string query, HttpMethod method, FacebookDelegate<IGraphResult> callback, IDictionary<string, string> formData = null)
		{
			Later(() =>
			{
				// This stub answers from the path alone and drops everything after '?', so query
				// parameters such as fields or limits have no effect here, unlike the real Graph
				// API, which applies them.
				var result = Graph(query.Split('?')[0], method, formData);
				callback?.Invoke(result);
			});
		}

		static Result Graph(string path, HttpMethod method, IDictionary<string, string> formData)
		{
			var token = Token;
			if (token == null)
				return new Result("An active access token must be used to query information about the current user.", false, null);
			var state = Load();
			var scores = state["scores"] as JsonArray ?? new JsonArray();
			if (method == HttpMethod.POST && path == "me/scores")
			{
				if (!token.Permissions.Contains("publish_actions"))
					return new Result("(#200) Requires extended permission: publish_actions", false, null);
				foreach (var mine in scores.Where(s => (string)s["user"]["id"] == token.UserId).ToList())
					scores.Remove(mine);
				scores.Add(new JsonObject { ["user"] = state["user"].DeepClone(), ["score"] = int.Parse(formData["score"]) });
				state["scores"] = scores.DeepClone();
				File.WriteAllText(FilePath, state.ToJsonString());
				return new Result(null, false, "{\"success\":true}");
			}
			if (method == HttpMethod.GET && path == "app/scores")
			{
				var shown = scores.Where(s => token.Permissions.Contains("user_friends") || (string)s["user"]["id"] == token.UserId)
					.OrderByDescending(s => (int)s["score"]).Select(s => s.DeepClone());
				return new Result(null, false, new JsonObject { ["data"] = new JsonArray(shown.ToArray()) }.ToJsonString());
			}
			return new Result("Unsupported request: " + method + " " + path, false, null);
		}

		static void Later(Action reply) => s_plugin.Replies.Add((Time.time + Latency, reply));

		private class Plugin : MonoBehaviour
		{
			internal bool Initialized;
			internal AccessToken Token;
			internal readonly List<(float time, Action reply)> Replies = new List<(float, Action)>();

			void Update()
			{
				foreach (var due in Replies.Where(r => Time.time >= r.time).ToList())
				{
					Replies.Remove(due);
					due.reply();
				}
			}
		}

		private class Result : ILoginResult, IGraphResult
		{
			public Result(string error, bool cancelled, string rawResult)
			{
				Error = error;
				Cancelled = cancelled;
				RawResult = rawResult;
			}

			public string Error { get; private set; }
			public bool Cancelled { get; private set; }
			public string RawResult { get; private set; }
		}
	}
}
