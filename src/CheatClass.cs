/// <summary>
/// A global on/off switch that any code can read or set.
/// </summary>
public static class CheatClass
{
	public static bool IsOn;
}
