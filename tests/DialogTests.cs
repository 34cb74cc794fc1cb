/*
 * Checks the dialog service: confirmation and message boxes, warning then completion callbacks,
 * the Escape quit dialog, buttons disabled while a dialog is open, button layout, and stacked
 * dialogs. Dialogs are opened through DialogService and driven by Run clicks.
 * DialogService.HasValidDialog tells whether any dialog is still pending.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class DialogTests : GameTest
{
	static GameObject[] Dialogs(string name)
	{
		// Matches root objects named after the prefab's clone, so the count is the number of open
		// dialogs of that kind.
		return Headless.Roots.Where(r => r.name == name + "(Clone)").ToArray();
	}

	static Vector3 At(string name)
	{
		return GameObject.Find(name).transform.localPosition;
	}

	[Fact]
	public void ConfirmClickWarnsThenCompletesAndCloses()
	{
		var log = new List<string>();
		var future = DialogService.Confirmation("QUIT_LEVEL_MESSAGE");
		// The warning comes on the click with a positive delay; completion comes about 0.5 seconds
		// later, once the dialog has closed.
		future.OnCompletionWarning = (ok, delay) => log.Add("warn " + ok + (delay > 0 ? " later" : ""));
		future.OnCompletion = ok => log.Add("done " + ok);

		var shown = Run("look\nclick Confirm\n");
		Assert.Contains("Message: Leave this level and go back to the menu?", shown);
		Assert.Contains("Confirm: Ok", shown);
		Assert.Contains("Cancel: Cancel", shown);
		Assert.Equal(new[] { "warn True later" }, log);
		Assert.True(DialogService.HasValidDialog);

		Run("wait 0.5\n");
		Assert.Equal(new[] { "warn True later", "done True" }, log);
		Assert.False(DialogService.HasValidDialog);
		Assert.Null(GameObject.Find("ConfirmationBox(Clone)"));
	}

	[Fact]
	public void MessageShowsItsTitleColourAndCompletesOnOk()
	{
		var future = DialogService.Message("QUIT_LEVEL_MESSAGE", "QUIT_LEVEL_TITLE", EPopupTitleColor.Yellow);
		var done = 0;
		future.OnCompletion = () => done++;

		var shown = Run("look\n");
		// Carriage returns are stripped before matching the multi-line title and colour entry.
		Assert.Contains("  Title: Quit level\n    Yellow\n  Message: Leave", shown.Replace("\r", ""));
		Assert.Contains("Ok: Ok", shown);

		Run("click Ok\nwait 0.5\n");
		Assert.Equal(1, done);
		Assert.Null(GameObject.Find("MessageBox(Clone)"));
	}

	[Fact]
	public void EscapeOpensOneQuitDialogCancelLetsItOpenAgainConfirmLoadsTheMenu()
	{
		Program.Start();
		// The Director object with CGameDirector is what turns Escape into the quit dialog here.
		new GameObject("Director").AddComponent<CGameDirector>();

		Assert.Contains("Title: Quit level", Run("key Escape\nkey Escape\nlook\n"));
		// Two Escape presses still open a single quit dialog.
		Assert.Single(Dialogs("QuitLevelMessageBox"));

		Run("click Cancel\nwait 0.5\n");
		Assert.False(DialogService.HasValidDialog);
		Run("key Escape\n");
		Assert.Single(Dialogs("QuitLevelMessageBox"));

		// Confirming starts the loading screen and removes the Director.
		Run("click Confirm\nwait 0.1\n");
		Assert.NotNull(GameObject.Find("LoadingScreen"));
		Assert.Null(GameObject.Find("Director"));
	}

	[Fact]
	public void ButtonsAreGreyAndDeafWhileADialogIsOpen()
	{
		var screen = new GameObject("Screen");
		var button = new GameObject("Play");
		button.transform.parent = screen.transform;
		var bkg = button.AddComponent<tk2dSlicedSprite>();
		var clicks = 0;
		button.AddComponent<ButtonView>().OnClickEvent.Register(() => clicks++);
		// The component on the parent greys its child button's sprite and ignores its clicks while
		// a dialog is open.
		screen.AddComponent<ButtonViewDialogDeactivate>();

		DescriptionPopUps.OpenLeaderboardHelp();
		Run("wait 0.1\nclick Play\n");
		Assert.Equal(Color.gray, bkg.color);
		Assert.Equal(0, clicks);

		// After Ok closes the dialog, the sprite is white again and the next click counts.
		Run("click Ok\nwait 0.5\nclick Play\n");
		Assert.Equal(Color.white, bkg.color);
		Assert.Equal(1, clicks);
	}

	[Fact]
	public void OrganizerCentresTheButtonsLeftShown()
	{
		DialogService.Confirmation("QUIT_LEVEL_MESSAGE");
		// Two buttons sit at -1 and 1; with only Confirm left they are centred at 0.
		Assert.Equal(-1f, At("Confirm").x);
		Assert.Equal(1f, At("Cancel").x);
		Run("click Cancel\nwait 0.5\n");

		var card = new GameObject("Card");
		DialogService.Confirmation(card, "QUIT_LEVEL_TITLE", EPopupTitleColor.Purple, "DIALOG_OK", null);
		Assert.Equal(0f, At("Confirm").x);
		Assert.Null(GameObject.Find("Cancel"));
		// The card passed in is parented under the dialog's Content object.
		Assert.Equal("Content", card.transform.parent.name);
	}

	[Fact]
	public void ADialogOpenedOverAnotherIsSortedAboveItAndBothMustClose()
	{
		// The second dialog is opened from the first one's warning, so both are open at once.
		DialogService.Confirmation("QUIT_LEVEL_MESSAGE").OnCompletionWarning = (ok, delay) => DialogService.Confirmation("QUIT_LEVEL_TITLE");
		Run("click Confirm\n");
		var backgrounds = Dialogs("ConfirmationBox").Select(d => d.GetComponentInChildren<SpriteRenderer>()).ToArray();
		// The later dialog sorts at 200, above the first at 100, and both are on the Popup layer.
		Assert.Equal(new[] { 100, 200 }, backgrounds.Select(b => b.sortingOrder));
		Assert.All(backgrounds, b => Assert.Equal("Popup", b.sortingLayerName));

		Run("wait 0.5\n");
		// The first has closed, but the second keeps a dialog pending until it is confirmed too.
		Assert.True(DialogService.HasValidDialog);
		Run("click Confirm\nwait 0.5\n");
		Assert.False(DialogService.HasValidDialog);
	}
}
