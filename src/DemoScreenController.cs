/*
 * Demo screen buttons: Back quits the application when _quitAfter is set, and otherwise returns to
 * the main menu.
 */
using UnityEngine;
using GALLAVEL;

public class DemoScreenController : MonoBehaviour
{
	public static bool _quitAfter = false;

	public static bool NeedToShow
	{
		get
		{
			return false;
		}
	}

	public void Back()
	{
		if (_quitAfter)
		{			
			Application.Quit();
			return;
		}

		var menu = Singleton<MenuStateMachine>.Instance;
		// Back does nothing when no menu state machine instance exists.
		if(menu == null)
		{
			return;
		}

		menu.GoToMainMenu();
	}

	public void BuyNow()
	{
	}
}
