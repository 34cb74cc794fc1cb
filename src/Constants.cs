// Sample leaderboard entries shown among the player's friends, highest score first.
public static class Constants
{
	public static readonly LeaderboardUI.Entry[] FakeScores =
	{
		new LeaderboardUI.Entry(0, 50000, "Ragnar", LeaderboardManager.GetRankFromScore(50000)),
		new LeaderboardUI.Entry(0, 20000, "Astrid", LeaderboardManager.GetRankFromScore(20000)),
		new LeaderboardUI.Entry(0, 5000, "Bjorn", LeaderboardManager.GetRankFromScore(5000)),
	};
}
