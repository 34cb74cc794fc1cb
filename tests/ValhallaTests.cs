/*
 * Tests the Valhalla node of the world map: browsing its ranks, playing a rank's level, and
 * playing a rank with its blue backpack. The constructor gives every test the same start. It
 * resets the cleared ranks, opens the map, clears Level6 and gives the ship the super mystery
 * detector. Screen, Active and Hud read state from the scene, and the tests drive it with scripted
 * clicks.
 */
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

public class ValhallaTests : GameTest
{
	// The cleared ranks are read once a process; a test starts as a new process does.
	public ValhallaTests()
	{
		// Nulling the private static field makes the next read start from scratch, so ranks
		// cleared by another test, such as ClearRank(4), don't carry over.
		typeof(ValhallaManager).GetField("_cleared", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		Map();
		Party.Progression.Clear(Node("Level6"));
		PartyManager.Party.Ship.Acquire(ShipUpgradeFactory.SuperMysteryDetector);
	}

	static string Screen(string commands)
	{
		var look = Run(commands + "look\n");
		// Cuts the look output down to the screen and what follows it; if no ValhallaScreen is
		// shown, IndexOf gives -1 and Substring throws.
		return look.Substring(look.IndexOf("ValhallaScreen(Clone)"));
	}

	static bool Active(string arrow)
	{
		return GameObject.Find(arrow).GetComponent<Animator>().GetBool("IsActive");
	}

	[Fact]
	public void TheNodeShowsTheSavedRankAndLeftAndRightBrowseTheOpenRanks()
	{
		var rank1 = Screen("wait 0.1\nclick Valhalla\nwait 0.1\n");
		Assert.Contains("  Rank: 1\n", rank1);
		Assert.Contains("  Rewards\n    RewardEntry(Clone): GoldReward:50\n  Left", rank1);
		Assert.DoesNotContain("Slot1", rank1);
		Assert.DoesNotContain("Gateway", rank1);
		Assert.False(Active("Left"));
		Assert.True(Active("Right"));

		// From rank 1, three clicks reach rank 4. The fourth does nothing, since rank 4 is the
		// last open rank while it isn't cleared, which is why Right is inactive there.
		var rank4 = Screen("click Right\nclick Right\nclick Right\nclick Right\nwait 0.1\n");
		Assert.Contains("  Rank: 4\n", rank4);
		Assert.Contains("  Gateway: Clear this rank to open the next four\n", rank4);
		Assert.Contains("    Slot1: Fury 2: the monsters hit harder\n    Slot2: Vigor 1: the monsters have more life\n    Slot3: Anomaly: 1 damage now and then\n  Rewards\n"
			+ "    RewardEntry(Clone): GoldReward:200\n", rank4);
		Assert.DoesNotContain("Slot4", rank4);
		Assert.False(Active("Right"));
		Assert.Equal("ShieldNotPassed", GameObject.Find("Shield").GetComponent<SpriteRenderer>().sprite.name);

		ValhallaManager.ClearRank(4);
		// The screen is closed and reopened after ClearRank(4) to show the new state. One Right
		// click then shows rank 5, so the reopened screen starts on rank 4.
		var rank5 = Screen("click Back\nwait 1\nclick Valhalla\nwait 0.1\nclick Right\n");
		Assert.Contains("  Rank: 5\n", rank5);
		Assert.Contains("    Slot1: Fury 2: the monsters hit harder\n", rank5);
		Assert.Contains("    RewardEntry(Clone): GoldReward:250\n", rank5);
		// Back on rank 4, now cleared: its shield shows the pass sprite and its gateway text is
		// gone.
		Run("click Left\n");
		Assert.Equal("ShieldPass", GameObject.Find("Shield").GetComponent<SpriteRenderer>().sprite.name);
		Assert.DoesNotContain("Gateway", Screen(""));

		Assert.Contains("Leaderboard(Clone)", Run("click LeaderboardButton\nwait 0.1\nlook\n"));
		// The file is written between two asserts, so the local user goes from not authenticated
		// to authenticated only through the platform button's click.
		File.WriteAllText(Path.Combine(Application.persistentDataPath, "social.json"), "{\"user\": \"Erik\", \"accept\": true}");
		Assert.False(Social.localUser.authenticated);
		Run("click PlatformLeaderboardButton\n");
		Assert.True(Social.localUser.authenticated);
	}

	[Fact]
	public void PlayLoadsTheRankLevelAndWinningItClearsTheRank()
	{
		Run("wait 0.1\nclick Valhalla\nwait 0.1\nclick Play\nwait 3\n");
		var run = Guaranteed<CBoard>.Instance.CurrentMatch;
		Assert.Equal("Valhalla1", run.Level.Name);
		Assert.True(Cutscenes.SKIP);
		Assert.Contains("  MUTANT_SNAIL (3,3)\n", Run("look\n"));
		Assert.False(ValhallaManager.RankIsCleared(1));
		var gold = PartyManager.Party.Economy.Gold;

		// This single drag wins Valhalla1; the gold then rises by exactly rank 1's reward of 50.
		Run("mouse 352 432 down\nmouse 712 440 move\nmouse 712 440 up\nwait 1\n");
		Assert.True(ValhallaManager.RankIsCleared(1));
		Assert.Equal(gold + 50, PartyManager.Party.Economy.Gold);
	}

	// The item icon that each of the HUD's five slots shows, "-" for none.
	static string Hud()
	{
		var icons = new string[5];
		for (var i = 0; i < 5; i++)
		{
			var icon = GameObject.Find("Slot" + (i + 1)).transform.GetChild(0).GetComponent<SpriteRenderer>();
			// A disabled icon counts as an empty slot, so its sprite name isn't read.
			icons[i] = icon.enabled ? icon.sprite.name : "-";
		}
		return string.Join(" ", icons);
	}

	[Fact]
	public void ARankPlaysWithItsBlueBackpackAndVigor()
	{
		Backpack.Instance.GiveItem(ItemFactory.OrbitalStrike);
		// Two Right clicks from rank 1 select rank 3, whose level is Valhalla3.
		Run("wait 0.1\nclick Valhalla\nwait 0.1\nclick Right\nclick Right\nclick Play\nwait 3\n");
		Assert.Equal("Valhalla3", Guaranteed<CBoard>.Instance.CurrentMatch.Level.Name);
		Assert.True(BlueBackpackLogic.IsActive);
		// The orbital strike given above isn't in the blue backpack, which starts empty.
		Assert.Equal(0, BlueBackpackLogic.Count);
		Assert.Equal("- - - - -", Hud());
		Assert.Equal("Blue", GameObject.Find("Backpack").GetComponent<SpriteRenderer>().sprite.name);
		Assert.Equal(4, Guaranteed<CBoard>.Instance.CurrentMatch.Board.GetPiece(new PiecePosition(4, 2)).Life.MaxLife);

		// This move picks up AllItems[0], which then shows in the HUD's first slot.
		Run("mouse 352 360 down\nmouse 424 360 move\nmouse 424 360 up\nwait 1\n");
		Assert.Equal(1, BlueBackpackLogic.Count);
		Assert.Same(ItemFactory.AllItems[0], BlueBackpackLogic.GetItem(0));
		Assert.Equal("HealthSmall - - - -", Hud());

		// Leaving the level through the pause menu turns the blue backpack off and empties it.
		Run("key Escape\nwait 0.5\nclick Confirm\nwait 2\n");
		Assert.False(BlueBackpackLogic.IsActive);
		Assert.Equal(0, BlueBackpackLogic.Count);
	}
}
