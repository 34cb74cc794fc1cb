using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// Level4, the tutorial: its part's events and actions. Cell (x, y) of the board is at world point (x - 4, y - 2) and
// at screen point (352 + 72x, 216 + 72y); the part has 3 lanes, so its script's row y is the board's row y + 1.
public class ScriptingTests : GameTest, IDisposable
{
	// The board's broadcasters outlive a test: the level is left so that its events are off.
	void IDisposable.Dispose()
	{
		Leave();
		Dispose();
	}

	// Level4 is reached on the map once Level2 is cleared and the ship has the mystery detector.
	static CRun Tutorial()
	{
		Map();
		PartyManager.Party.Progression.Clear(Node("Level1"));
		PartyManager.Party.Progression.Clear(Node("Level2"));
		PartyManager.Party.Ship.Acquire(ShipUpgradeFactory.MysteryDetector);
		Run("wait 0.1\nclick Level4\nclick PlayButton\nwait 3\n");
		return Guaranteed<CBoard>.Instance.CurrentMatch;
	}

	// Leaving the board ends the level, which turns its events off.
	static string Leave()
	{
		SceneManager.LoadScene("Menu");
		return Run("wait 0.1\nlook\n");
	}

	static Vector3 At(string name)
	{
		return GameObject.Find(name).transform.position;
	}

	static Vector3 TextAt(string text)
	{
		return Headless.Roots.Single(r => r.name == "TextFx(Clone)" && r.GetComponentInChildren<tk2dTextMesh>().text == text).transform.position;
	}

	static int[] Xp()
	{
		return Enumerable.Range(0, PartyManager.Party.PartySize).Select(i => PartyManager.Party.GetVikingData(i).XP).ToArray();
	}

	[Fact]
	public void TheTutorialBeginsWithADialogAGoalPopupAPointerADummyDescriptionAndADragHint()
	{
		Tutorial();
		var shown = Run("look\n");
		Assert.Contains("Mentor(Clone)\n  Balloon: Welcome to tr", shown);
		Assert.Contains("Popup(Clone)\n  Text: Knock down both dummies\n", shown);
		Assert.Contains("PiecePopup(Clone)\n  Description: A training dummy: it never hits back\n", shown);
		Assert.Equal(new Vector3(0, 3, 0), At("Popup(Clone)"));
		Assert.Equal(new Vector3(-2.5f, 1, 0), At("Hand(Clone)"));
		Assert.Equal(new Vector3(-1, 1, 0), At("PiecePopup(Clone)"));
		Assert.Equal(new Vector3(-4, 1, 0), TextAt("Drag a viking right to walk"));

		Assert.Contains("Balloon: Welcome to training, Leif. Knock down both dummies!\n", Run("wait 4\nlook\n"));
		shown = Run("wait 3\nlook\n");
		Assert.DoesNotContain("Balloon", shown);
		Assert.DoesNotContain("Drag a viking", shown);
		Assert.Contains("Hand(Clone)", shown);
	}

	[Fact]
	public void WalkingNextToTheDummyAndDowningItShowHintsGiveXpOnceAndOpenTheExit()
	{
		var run = Tutorial();
		Run("mouse 352 432 down\nmouse 712 432 move\nmouse 712 432 up\nwait 1\n");
		Assert.Equal(new Vector3(-2, 1, 0), TextAt("In reach!"));
		Assert.Equal(new[] { 10, 10, 10, 10, 10 }, Xp());
		Assert.True(GameObject.Find("Exit0").GetComponent<Animator>().GetBool("IsPulsing"));

		var shown = Run("wait 2\nmouse 352 360 down\nmouse 712 360 move\nmouse 712 360 up\nwait 1\nlook\n");
		Assert.Contains("TANK (5,2)", shown);
		Assert.DoesNotContain("In reach!", shown);
		// The tank's hit downs the second dummy and wins the level: the move's DESTROY event, the part's EXIT event
		// (20 more) and, once the board is left, the level's end still fire.
		Run("wait 2\nmouse 712 360 down\nmouse 784 360 move\nmouse 784 360 up\nwait 1\n");
		Assert.True(run.Over);
		Assert.Equal(new Vector3(2, 0, 0), TextAt("Down it goes!"));
		Assert.Equal(new[] { 30, 30, 30, 30, 30 }, Xp());
		Assert.Contains("TextFx(Clone)\n  Text: Training over\n", Leave());
	}

	[Fact]
	public void TouchingAVikingForItsSkillShowsTheHintOfItsClass()
	{
		Tutorial();
		var shown = Run("mouse 352 432 down\nmouse 352 432 up\nwait 0.1\nlook\n");
		Assert.Equal(Vector3.zero, TextAt("Touch a target to shoot"));
		Assert.DoesNotContain("Touch a viking", shown);

		shown = Run("mouse 352 432 down\nmouse 352 432 up\nmouse 352 360 down\nmouse 352 360 up\nwait 0.1\nlook\n");
		Assert.Equal(Vector3.zero, TextAt("Touch a viking to cover it"));
		Assert.Single(Headless.Roots, r => r.GetComponentInChildren<tk2dTextMesh>()?.text == "Touch a target to shoot");
	}

	[Fact]
	public void OpeningTheBackpackAndUsingAnItemShowTheirHints()
	{
		Tutorial();
		Backpack.Instance.GiveItem(ItemFactory.OrbitalStrike);
		GameObject.Find("Backpack").transform.position = new Vector3(6, -3, 0);
		Run("click Backpack\nwait 0.1\n");
		Assert.Equal(new Vector3(6, -3, 0), TextAt("Touch an item to pick it"));
		Assert.DoesNotContain("Item used!", Run("click Item1\nwait 0.2\nlook\n"));
		Run("mouse 568 432 down\nmouse 568 432 up\nwait 1\n");
		Assert.Equal(Vector3.zero, TextAt("Item used!"));
	}

	[Fact]
	public void LeavingThePartOrTheLevelEndsItsEventsAndAReplayStartsThemUnlessCutscenesAreSkipped()
	{
		Tutorial();
		Cheat("key Space\nwait 0.1\n");
		Assert.Equal(new[] { 20, 20, 20, 20, 20 }, Xp());

		var shown = Leave();
		Assert.Contains("TextFx(Clone)\n  Text: Training over\n", shown);
		Assert.DoesNotContain("Popup", shown);

		Run("wait 3\nclick PlayButton\nwait 2\nclick Level4\n");
		Cutscenes.SKIP = true;
		try
		{
			Assert.DoesNotContain("Popup", Run("click PlayButton\nwait 3\nlook\n"));
		}
		finally
		{
			Cutscenes.SKIP = false;
		}
		Leave();
		Assert.Contains("Popup(Clone)\n  Text: Knock down both dummies\n", Run("wait 3\nclick PlayButton\nwait 2\nclick Level4\nclick PlayButton\nwait 3\nlook\n"));
	}
}
