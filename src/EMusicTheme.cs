/// <summary>
/// Music themes; None is 0, and YouWin assigns None, Victory and VictoryShort.
/// </summary>
public enum EMusicTheme
{
	None = 0,
	Pirate,
	Vikings,
	Ambassador,
	Temple,
	Lava,
	Map1,
	Map2,
	Map3,
	Map4,
	Victory,
	VictoryShort,
	MainTheme,
	Vanessa
}
