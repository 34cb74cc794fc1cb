using UnityEngine;

namespace GALLAVEL.Model
{
	// Signs in to the platform's social service; a silent attempt does not report a refusal.
	public class MobileAchievementsManager
	{
		private static MobileAchievementsManager _instance = new MobileAchievementsManager();

		public static MobileAchievementsManager Instance
		{
			get { return _instance; }
		}

		public void Authenticate(bool silent)
		{
			Social.localUser.Authenticate(success =>
			{
				if (!success && !silent)
				{
					Debug.LogWarning("Social sign-in refused");
				}
			});
		}
	}
}
