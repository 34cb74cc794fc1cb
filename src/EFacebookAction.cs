/// <summary>
/// Facebook actions that can be requested; None is the zero value.
/// </summary>
public enum EFacebookAction
{
	None,
	CONNECT_WITH_FACEBOOK,
	LOG_OUT_FACEBOOK,
	CONNECT_TO_LEADERBOARD
}
