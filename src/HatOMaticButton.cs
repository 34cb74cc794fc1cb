using UnityEngine;

// The ship's Hat-O-Matic button; the hat tip shows, when needed, on the ship and after the Hat-O-Matic closes.
public class HatOMaticButton : MonoBehaviour
{
	private void Start()
	{
		ShowTip();
	}

	private void OnClick()
	{
		HatOMaticDialog.OpenNew().OnCompletion = ShowTip;
	}

	private static void ShowTip()
	{
		if (HatTutorial.NeedTutorialInitialPopup)
		{
			HatTutorial.ShowTutorial();
		}
	}
}
