using UnityEngine;

namespace GALLAVEL.Model
{
	// Signs in to the platform's social service, at start unless the player refused it or when asked, and reports
	// achievements and the score to it.
	public class MobileAchievementsManager
	{
		private static MobileAchievementsManager _instance = new MobileAchievementsManager();

		private readonly NewSocialHandler _handler = new NewSocialHandler(new PlayerPrefsBooleanWrapper("SocialRejected"),
			new PlayerPrefsBooleanWrapper("SocialRegistered"), callback => Social.localUser.Authenticate(callback));

		private MobileAchievementsManager()
		{
			_handler.OnAuthenticationResponse.Register(success => Debug.Log(success ? "Platform sign-in accepted" : "Platform sign-in refused"));
		}

		public static MobileAchievementsManager Instance
		{
			get { return _instance; }
		}

		// Silent is the sign-in at start, skipped once refused; otherwise the player asked for it.
		public void Authenticate(bool silent)
		{
			if (silent)
			{
				_handler.Start();
			}
			else
			{
				_handler.Authenticate();
			}
		}

		public void Unlock(string id)
		{
			Social.ReportProgress(id, 100, null);
		}

		public void ReportScore(long score)
		{
			Social.ReportScore(score, GPGSIds.leaderboard_leaderboard, null);
		}
	}
}
