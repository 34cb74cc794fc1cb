/// <summary>
/// Social actions that can be requested; None is the zero value.
/// </summary>
public enum ESocialAction
{
	None,
	SOCIAL_SIGN_IN,
	SOCIAL_SIGN_OUT
}
