public static class Achievements
{
	public static void NotifyFriendsCount(int count)
	{
		throw new System.NotImplementedException("achievements");
	}
}
