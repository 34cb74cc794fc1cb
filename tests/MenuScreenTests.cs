using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuScreenTests : GameTest
{
	static readonly string[] s_screens = { "MainMenu", "WorldMap", "Ship", "Demo" };

	static string Run(string commands)
	{
		var output = new StringWriter();
		Program.Run(new StringReader(commands), output);
		return output.ToString();
	}

	static string[] Shown()
	{
		return s_screens.Where(s => GameObject.Find(s + "(Clone)") != null).ToArray();
	}

	[Fact]
	public void ButtonsShowOneScreenAtATime()
	{
		var errors = new StringWriter();
		var stderr = Console.Error;
		Console.SetError(errors);
		try
		{
			Program.Start();
			Assert.Contains("Label: Play", Run("wait 10\nlook\n"));
			Assert.Equal(new[] { "MainMenu" }, Shown());

			Run("click PlayButton\nclick PlayButton\nwait 0.9\n");
			Assert.Equal(new[] { "MainMenu" }, Shown());
			Run("wait 0.2\n");
			Assert.Equal(new[] { "WorldMap" }, Shown());
			Assert.Equal(GameObject.Find("ShipButton").GetComponent<ButtonView>(), WorldSelectionManager.ShipButton);

			Run("click ShipButton\n");
			Assert.Equal(new[] { "Ship" }, Shown());
			Run("click BackButton\n");
			Assert.Equal(new[] { "MainMenu" }, Shown());
			Assert.Contains("Label: Buy now", Run("click QuitButton\nlook\n"));
			Assert.Equal(new[] { "Demo" }, Shown());

			Run("click BuyNowButton\n");
			Assert.False(Headless.QuitRequested);
			Run("click BackButton\n");
			Assert.True(Headless.QuitRequested);
			// The last screen is kept in a static field: the next test's menu opens on the main menu again.
			GameObject.Find("Menu").GetComponent<MenuStateMachine>().SetScreen(MenuStateMachine.EMenuScreen.MainMenu);
		}
		finally
		{
			Console.SetError(stderr);
		}
		Assert.DoesNotContain("Exception:", errors.ToString());
	}
}
