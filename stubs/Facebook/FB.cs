// Stand-in for the Facebook SDK's Facebook.Unity API on a machine with no Facebook account: it initializes locally, refuses every login (cancelled) and answers every Graph call with an error.
using System.Collections.Generic;

namespace Facebook.Unity
{
	public delegate void FacebookDelegate<T>(T result) where T : IResult;

	public enum HttpMethod
	{
		GET
	}

	public interface IResult
	{
		string Error { get; }
		bool Cancelled { get; }
		string RawResult { get; }
	}

	public interface ILoginResult : IResult
	{
	}

	public interface IGraphResult : IResult
	{
	}

	public class AccessToken
	{
		// Only a login grants a token, and no login succeeds here.
		public static AccessToken CurrentAccessToken { get; private set; }

		public IEnumerable<string> Permissions { get; private set; }
		public string UserId { get; private set; }
	}

	public static class FB
	{
		public static bool IsInitialized { get; private set; }

		public static bool IsLoggedIn { get { return AccessToken.CurrentAccessToken != null; } }

		public static void Init()
		{
			IsInitialized = true;
		}

		public static void LogInWithReadPermissions(IEnumerable<string> permissions, FacebookDelegate<ILoginResult> callback)
		{
			callback(new Result(null, true));
		}

		public static void LogInWithPublishPermissions(IEnumerable<string> permissions, FacebookDelegate<ILoginResult> callback)
		{
			callback(new Result(null, true));
		}

		public static void API(string query, HttpMethod method, FacebookDelegate<IGraphResult> callback)
		{
			callback(new Result("Not logged in to Facebook", false));
		}

		private class Result : ILoginResult, IGraphResult
		{
			public Result(string error, bool cancelled)
			{
				Error = error;
				Cancelled = cancelled;
			}

			public string Error { get; private set; }
			public bool Cancelled { get; private set; }
			public string RawResult { get { return null; } }
		}
	}
}
