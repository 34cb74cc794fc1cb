/*
 * Tests the world map: how nodes and paths are shown, how clearing and buying open nodes, how a
 * level is chosen and played, and the tavern. Each test opens the map with Map(). It then changes
 * the party's progression, ship or economy directly and drives the map with scripted clicks. It
 * checks the look output, the scene, or a reloaded party to see what was saved.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class WorldMapTests : GameTest
{
	[Fact]
	public void TheMapShowsEachNodeInItsStateAndHiddenPathsNeedTheDetector()
	{
		var look = Map();
		// Each node lists its states indented under it; Level1 is open because Start is cleared,
		// and Level5 shows its price of 100 gold and 5 fuel.
		Assert.Contains("  World\n    Start\n      Open\n      Cleared\n    Level1\n      Open\n    Level2\n    Level3\n"
			+ "    Level5\n      Price\n        Gold: 100\n        Fuel: 5\n    Level6\n    Shop\n    Tavern\n    Start-Level1\n", look);
		Assert.DoesNotContain("Level4", look);
		Assert.Contains("WorldMapPathFX(Clone)", look);
		Run("wait 1\n");
		// After a second the Start-Level1 path's state is saved as 1, so when the map is shown
		// again its path effect isn't played.
		Assert.Equal(1, Reloaded().Progression.LastState(Node("Start"), Node("Level1")));
		Assert.DoesNotContain("WorldMapPathFX(Clone)", Run("click BackButton\nclick PlayButton\nwait 2\nlook\n"));

		PartyManager.Party.Progression.Clear(Node("Level2"));
		PartyManager.Party.Ship.Acquire(ShipUpgradeFactory.MysteryDetector);
		look = Run("wait 0.1\nlook\n");
		Assert.Contains("    Level4\n      Open\n", look);
		Assert.Contains("    Level2-Level4\n", look);
		Assert.DoesNotContain("Valhalla", look);
	}

	[Fact]
	public void ClearingOpensTheNextNodesAndAPricedNodeIsBoughtOnlyOnceConfirmedWithGoldAndFuel()
	{
		Map();
		var progression = PartyManager.Party.Progression;
		Assert.False(progression.CanReach(Node("Level2")));
		progression.Clear(Node("Level1"));
		Assert.True(progression.CanReach(Node("Level2")) && progression.CanReach(Node("Shop")));
		progression.Clear(Node("Level2"));
		progression.Clear(Node("Level3"));
		Assert.False(progression.CanReach(Node("Level5")));

		var economy = PartyManager.Party.Economy;
		// One transaction spends all the gold and fuel there is, leaving both at zero. Giving 5
		// fuel alone then leaves the 100 gold short, so the confirm below buys nothing and the
		// fuel stays 5.
		Assert.True(economy.Make(new EconomyTransaction((uint)economy.Gold, (uint)economy.Fuel)).Successful);
		economy.GiveFuel(5);
		Run("click Level5\nclick Confirm\nwait 1\n");
		Assert.False(progression.IsAcquired(Node("Level5")));
		Assert.Equal(5UL, economy.Fuel);

		economy.GiveGold(100);
		// Cancel leaves the node unbought and the 100 gold kept.
		Assert.Contains("  Message: A storm guards these lands. Sail through it?\n", Run("click Level5\nlook\nclick Cancel\nwait 1\n"));
		Assert.False(progression.IsAcquired(Node("Level5")));
		Assert.Equal(100UL, economy.Gold);
		// With 100 gold and 5 fuel the confirm succeeds and spends both exactly, leaving zero.
		Assert.Contains("    Level5\n      Open\n    Level6", Run("click Level5\nclick Confirm\nwait 1\nlook\n"));
		Assert.Equal(0UL, economy.Gold + economy.Fuel);

		Assert.True(Reloaded().Progression.IsAcquired(Node("Level5")));
		Assert.True(PartyManager.Party.Progression.Cleared(Node("Level3")));
	}

	[Fact]
	public void AReachableLevelIsChosenAndPlayButAnUnreachableOneIsNot()
	{
		Map();
		// Level2 isn't reachable until Level1 is cleared, so clicking it selects nothing and no
		// play button appears.
		Run("click Level2\n");
		Assert.Null(GameObject.Find("PlayButton"));

		var look = Run("click Level1\nlook\n");
		Assert.Contains("    Level1\n      Open\n      Selected\n", look);
		Assert.Contains("  PlayButton\n    Label: Play\n", look);
		Assert.Equal("Level1", LevelManager.RequestChosen().Level.Name);
		Assert.Same(Node("Level1"), LevelManager.RequestChosen().Node);

		// The loading screen is up after 1.1 seconds, and the Main scene is loaded 2 seconds
		// later.
		Run("click PlayButton\nwait 1.1\n");
		Assert.NotNull(GameObject.Find("LoadingScreen"));
		Run("wait 2\n");
		Assert.Equal("Main", SceneManager.GetSceneByName("Main").name);
	}

	[Fact]
	public void TheTavernOpensTheShip()
	{
		Map();
		PartyManager.Party.Progression.Clear(Node("Level1"));
		PartyManager.Party.Progression.Clear(Node("Level2"));
		// The tavern is clicked once Level1 and Level2 are cleared.
		Run("wait 0.1\nclick Tavern\n");
		Assert.NotNull(GameObject.Find("Ship(Clone)"));
	}
}
