/*
 * Boots the program before each test and checks the splash screens leading to the main menu,
 * Escape skipping a screen, and a constellation line following its stars. Screen state is read
 * from look output and from object colours and fields.
 */
using System.Reflection;
using UnityEngine;
using Xunit;

public class BootTests : GameTest
{
	public BootTests()
	{
		// Each test starts from the boot sequence, so the waits below count from program start.
		Program.Start();
	}

	static string Gradient()
	{
		return GameObject.Find("Gradient").GetComponent<SpriteRenderer>().color.ToString();
	}

	[Fact]
	public void SplashScreensRunThenTheMainMenuShows()
	{
		Assert.Contains("Studio(Clone)", Run("wait 2\nlook\n"));
		// The gradient is black during the studio splash and is a dark blue by the time the menu
		// shows.
		Assert.Equal("RGBA(0.000, 0.000, 0.000, 1.000)", Gradient());
		var look = Run("wait 2\nlook\n");
		Assert.Contains("Title(Clone)", look);
		Assert.Contains("CachedScreen", look);

		look = Run("wait 6\nlook\n");
		Assert.Contains("Label: Play", look);
		Assert.Contains("Label: Quit", look);
		Assert.DoesNotContain("Logo", look);
		Assert.Equal("RGBA(0.100, 0.120, 0.300, 1.000)", Gradient());
	}

	[Fact]
	public void EscapeSkipsTheScreenOnShow()
	{
		// One Escape removes only the screen on show; the title follows, and a second Escape skips
		// it to the menu.
		var look = Run("wait 1.5\nkey Escape\nwait 0.1\nlook\n");
		Assert.DoesNotContain("Studio(Clone)", look);
		Assert.Contains("Title(Clone)", look);

		look = Run("key Escape\nwait 0.1\nlook\n");
		Assert.DoesNotContain("Title(Clone)", look);
		Assert.Contains("Label: Play", look);
	}

	[Fact]
	public void AConstellationLineJoinsItsStarsWhereverItsObjectIsPlaced()
	{
		// The copy sits at z 10 and Star2 moves to (3,2,0); after one frame the line runs from
		// (0,0,-10) to (3,2,-10).
		var trails = Object.Instantiate(GameObject.Find("Trails"), new Vector3(0, 0, 10), Quaternion.identity);
		GameObject.Find("Star2").transform.position = new Vector3(3, 2, 0);
		Headless.Frame();
		var line = trails.GetComponentInChildren<LineRenderer>();
		// The points are read through LineRenderer's non-public _positions field.
		var positions = (Vector3[])typeof(LineRenderer).GetField("_positions", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(line);
		Assert.Equal(new[] { new Vector3(0, 0, -10), new Vector3(3, 2, -10) }, positions);
	}
}
