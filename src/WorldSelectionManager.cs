/// <summary>
/// Keeps the world map's ship button.
/// </summary>
public static class WorldSelectionManager
{
	public static ButtonView ShipButton { get; private set; }

	public static void SetShipButton(ButtonView button)
	{
		ShipButton = button;
	}
}
