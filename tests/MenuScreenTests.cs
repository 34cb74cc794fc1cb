/*
 * Clicks through the menu buttons and, after each step, lists which of the four screen clones
 * exist, expecting exactly one at a time. Quitting goes through the Demo screen first.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuScreenTests : GameTest
{
	static readonly string[] s_screens = { "MainMenu", "WorldMap", "Ship", "Demo" };

	static string[] Shown()
	{
		// Screens are found by their "(Clone)" names, so a screen not yet instantiated is absent
		// from the result.
		return s_screens.Where(s => GameObject.Find(s + "(Clone)") != null).ToArray();
	}

	[Fact]
	public void ButtonsShowOneScreenAtATime()
	{
		Program.Start();
		Run("wait 10\n");
		Assert.Equal(new[] { "MainMenu" }, Shown());

		// A double click on PlayButton still leads to a single world map; at 0.9 seconds the main
		// menu is still shown, and the map appears within the next 0.2.
		Run("click PlayButton\nclick PlayButton\nwait 0.9\n");
		Assert.Equal(new[] { "MainMenu" }, Shown());
		Assert.Contains("ShipButton\n    Label: Ship", Run("wait 0.2\nlook\n"));
		Assert.Equal(new[] { "WorldMap" }, Shown());

		Run("click ShipButton\n");
		Assert.Equal(new[] { "Ship" }, Shown());
		Run("click BackButton\n");
		Assert.Equal(new[] { "MainMenu" }, Shown());
		// QuitButton opens the Demo screen instead of quitting; only its BackButton sets
		// QuitRequested.
		Run("click QuitButton\n");
		Assert.Equal(new[] { "Demo" }, Shown());
		Assert.False(Headless.QuitRequested);
		Run("click BackButton\n");
		Assert.True(Headless.QuitRequested);
	}
}
