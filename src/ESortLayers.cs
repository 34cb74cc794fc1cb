/// <summary>
/// Sort layers from Default as 0 up to Popup as 5.
/// </summary>
public enum ESortLayers
{
	Default = 0,
	Background,
	Game,
	Interface,
	Notification,
	Popup
}
