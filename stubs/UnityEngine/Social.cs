// Stand-in for Unity's UnityEngine.Social on a machine with no platform account: the local user stays signed out (sign-in is refused) and there is no board to show.
using System;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
	public static class Social
	{
		private static readonly ILocalUser _localUser = new LocalUser();

		public static ILocalUser localUser { get { return _localUser; } }

		public static void ShowLeaderboardUI()
		{
		}

		private class LocalUser : ILocalUser
		{
			public bool authenticated { get { return false; } }

			public void Authenticate(Action<bool> callback)
			{
				callback(false);
			}
		}
	}
}

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		bool authenticated { get; }
		void Authenticate(Action<bool> callback);
	}
}
