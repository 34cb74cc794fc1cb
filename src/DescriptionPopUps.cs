/// <summary>
/// Opens fixed help messages by text code, each with its own title code and color.
/// </summary>
public static class DescriptionPopUps
{
	public static void OpenClosedBackpackSlotHelp()
	{
		DialogService.Message("CLOSED_BACKPACK_SLOT_HELP", "CLOSED_BACKPACK_SLOT_HELP_TITLE", EPopupTitleColor.Yellow);
	}

	public static void OpenLeaderboardHelp()
	{
		DialogService.Message("LEADERBOARD_HELP", "LEADERBOARD_HELP_TITLE", EPopupTitleColor.LightBlue);
	}
}
