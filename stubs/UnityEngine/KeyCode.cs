// Stand-in for Unity's UnityEngine.KeyCode: the keys the scripts and the headless player name (Unity's values).
namespace UnityEngine
{
	public enum KeyCode
	{
		Backspace = 8,
		Return = 13,
		Escape = 27,
		Space = 32,
		Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		G = 103,
		V = 118,
	}
}
