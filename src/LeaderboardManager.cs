using System;
using System.Collections.Generic;
using Facebook.Unity;
using GALLAVEL.Model;

// The player's leaderboard score: posted to Facebook and to the platform's board; the rank a score stands for.
public static class LeaderboardManager
{
	private const double RANK_SCORE = 500;

	// Rank r starts at RANK_SCORE * (r - 1)^2 points, e.g. 2000 points give rank 3.
	public static int GetRankFromScore(int score)
	{
		return 1 + (int)Math.Sqrt(score / RANK_SCORE);
	}

	public static void UpdateScore(int score, int rank, int stat0, int stat1, int stat2, int stat3, int stat4)
	{
		if (FB.IsLoggedIn)
		{
			FB.API("me/scores", HttpMethod.POST, null, new Dictionary<string, string> { { "score", score.ToString() } });
		}
		MobileAchievementsManager.Instance.ReportScore(score);
	}
}
