public static class LeaderboardManager
{
	public static int GetRankFromScore(int score)
	{
		throw new System.NotImplementedException("leaderboard");
	}

	public static void UpdateScore(int score, int rank, int stat0, int stat1, int stat2, int stat3, int stat4)
	{
		throw new System.NotImplementedException("leaderboard");
	}
}
