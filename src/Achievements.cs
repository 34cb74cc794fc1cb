using GALLAVEL.Model;

// The game's achievements, reported to the platform under their GPGSIds ids.
public static class Achievements
{
	// A friend on the leaderboard is a challenge accepted.
	public static void NotifyFriendsCount(int count)
	{
		if (count > 0)
		{
			MobileAchievementsManager.Instance.Unlock(GPGSIds.achievement_challenge_accepted);
		}
	}
}
