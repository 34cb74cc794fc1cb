/*
 * Checks how hats change vikings' stats, how they are saved, worn and shown, how they work in a
 * level, and how the ship's hat list, recycling, crafting and combining screens behave. Most tests
 * create hats directly with Give, then drive the screens through Run and read the results from the
 * "look" dump, from HatManager and from the party loaded again. Card cuts one card's lines out of
 * such a dump, and Pick fills the combine slots. Fuel figures are traced from a fresh party:
 * crafting takes 6 and leaves 4, so a test that spends nothing starts with 10.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class HatTests : GameTest
{
	/// <summary>
	/// A hat goes into HatManager first and only then to a wearer, so passing no wearer leaves it
	/// unowned. The caller receives the hat so later asserts can check its owner or GUID.
	/// </summary>
	static Hat Give(EHatType type, int rank, IVikingData wearer = null)
	{
		var hat = new Hat(type, rank);
		HatManager.Add(hat);
		if (wearer != null)
		{
			HatManager.Set(hat, wearer);
		}
		return hat;
	}

	static string Card(string look, string name)
	{
		// Drops every line before the one that, trimmed, equals the card's name. The card's own
		// lines are then those right after it that begin with six spaces, so the first line
		// indented less ends the card. A name that never appears gives an empty string.
		var lines = look.Split('\n').SkipWhile(line => line.Trim() != name).ToArray();
		return string.Join("\n", lines.Skip(1).TakeWhile(line => line.StartsWith("      ")));
	}

	// Picks the cards for the combine screen, confirming twice for a worn hat.
	static void Pick(params string[] cards)
	{
		foreach (var card in cards)
		{
			// Each card sends the same command string, so the second Confirm click is made whether
			// or not a worn-hat question appeared.
			Run("click AddHat\nwait 0.1\nclick " + card + "\nwait 0.1\nclick Confirm\nwait 0.5\nclick Confirm\nwait 0.5\n");
		}
	}

	[Fact]
	public void HatsGiveBonusesToTheirWearerAndThePartyAreSavedWithItAndShowInTheWearersColours()
	{
		// Party slots 0 to 2 are read as Bjorn, Astrid and Leif; the hat list asserted after the
		// reload names them in that order.
		var bjorn = Party.GetVikingData(0);
		var astrid = Party.GetVikingData(1);
		var buffalo = Give(EHatType.BUFFALO, 2, bjorn);
		Give(EHatType.FORTUNE, 2, astrid);
		Give(EHatType.FREY, 3, Party.GetVikingData(2));
		Give(EHatType.COURAGE, 1);
		// Life, energy and attack are read together; the COURAGE hat, given to nobody, must not
		// count toward anyone.
		Assert.Equal(new[] { 16, 3, 2 }, new[] { bjorn.CalculateMaxLife(), bjorn.CalculateMaxEnergy(), bjorn.CalculateAttackPower() });
		Assert.Equal(0.3f, astrid.CalculateGoldBonus(), 5);
		Assert.Equal(new[] { 3, 0 }, new[] { Party.PartyLifeBonus, Party.PartyAttackBonus });
		// The built piece's max life of 19 is Bjorn's 16 plus the party life bonus of 3 asserted
		// just above.
		Assert.Equal(19, ((LogicVikingPiece)Party.BuildViking(0, new PiecePosition(0, 0), null)).Life.MaxLife);

		// A viking wears one hat at a time, so giving Bjorn the BACOSMIC hat leaves the buffalo
		// hat with an empty owner GUID.
		HatManager.Set(Give(EHatType.BACOSMIC, 2), bjorn);
		Assert.Equal(System.Guid.Empty, buffalo.Onwner);
		bjorn.GainXP(100, null, true);
		bjorn.GainXP(100, null, false);
		// The asserted max life of 12 is lower than the 16 asserted while Bjorn wore the buffalo
		// hat, even after the XP gain.
		Assert.Equal(new[] { 220, 12 }, new[] { bjorn.XP, bjorn.CalculateMaxLife() });

		var loaded = Reloaded();
		// An unowned hat finds no viking, so the null-conditional gives null and the concatenation
		// adds nothing; "BUFFALO 2 " keeps its trailing space for that reason. Hats are listed in
		// the order they were added.
		Assert.Equal(new[] { "BUFFALO 2 ", "FORTUNE 2 Astrid", "FREY 3 Leif", "COURAGE 1 ", "BACOSMIC 2 Bjorn" },
			HatManager.All.Select(hat => hat.Type + " " + hat.Rank + " " + loaded.GetViking(hat.Onwner)?.Name));
		Assert.Equal(0.3f, loaded.GetVikingData(1).CalculateGoldBonus(), 5);

		var views = Resources.Load<HatViewCollection>("Hats/HatViews");
		// The last entry passes the fourth viking, who was given no hat here, together with that
		// viking's class; the test hat has no view, so it yields null.
		Assert.Equal(new[] { "Buffalo", "Loki", null, "Tank" }, new[] { views.GetHat(buffalo), views.GetHat(new Hat(EHatType.LOKI, 1)),
			views.GetHat(new Hat(Hat.Types.CLASS_TEST_HAT, 0)), views.GetHat(HatManager.MyHat(loaded.GetVikingData(3)), loaded.GetVikingData(3).GetVikingClass()) }.Select(view => view?.name));
		// Opens the info dialog of the second hat, the FORTUNE hat worn by Astrid.
		HatManager.Info(HatManager.All.ElementAt(1));
		Assert.Contains("Title: Fortune hat\n    Purple\n  Message\n  Content\n    HatCard(Clone)\n      Frame\n      Model\n        Fortune(Clone)\n          Main\n"
			+ "      Rank: Rank 2\n      Name: Fortune hat\n      Description: +20% gold\n      RecycleValue: 6\n      Equipped: Worn by Astrid, Sneaky level 1\n  Buttons\n    Confirm: Close", Run("look\n"));
		Assert.Equal(new Color(0.2f, 0.4f, 0.8f), GameObject.Find("Main").GetComponent<SpriteRenderer>().color);
		Assert.Equal(new Color(68 / 256f, 200 / 256f, 43 / 256f), GameObject.Find("Frame").GetComponent<SpriteRenderer>().color);
	}

	// Cell (x, y) of the board is at screen point (352 + 72x, 216 + 72y).
	[Fact]
	public void InALevelTheRagnarokLokiIronAndFortuneHatsAddAttackAfterKillsSkillTriggersCounterHitsAndGold()
	{
		Give(EHatType.RAGNAROK, 2, Party.GetVikingData(0));
		Give(EHatType.LOKI, 2, Party.GetVikingData(1));
		Give(EHatType.IRON, 1, Party.GetVikingData(2));
		Give(EHatType.FORTUNE, 1, Party.GetVikingData(3));
		var run = Play("Level1");
		var factory = run.Board.CommandFactory;
		var tank = (LogicVikingPiece)At(run, 0, 3);
		var snail = At(run, 3, 1);
		Assert.Equal(tank.Data.CalculateMaxEnergy() + 2, tank.Energy.Maximum);

		// Starts on the tank at (0,3), 352 + 72×0 and 216 + 72×3, and ends at column 5 of row 3
		// (352 + 72×5 = 712), eight pixels below that row's point. The snail at (3,3) is killed on
		// the way, so the tank's attack must then show the extra 2.
		Run("mouse 352 432 down\nmouse 712 440 move\nmouse 712 440 up\nwait 1\n");
		Assert.True(At(run, 3, 3).IsEmpty);
		Assert.Equal(tank.Data.CalculateAttackPower() + 2, tank.AttackPower);

		// The command is added straight to the game stack, with the snail hitting (0,1), the
		// shooter's cell. The snail losing 1 life shows the counter hit landed.
		run.Board.GameStack.AddCommand(factory.CreateHitCommand(snail, new PiecePosition(0, 1), HitInfo.DefaultMonsterHit(1), -1));
		Run("wait 1\n");
		Assert.Equal(snail.Life.MaxLife - 1, snail.Life.CurrentLife);

		var gold = Party.Economy.Gold;
		// A gold bush is placed at an empty cell and hit by the tank; the party gains exactly 12
		// gold.
		run.Board.SetPiece(new LogicGoldBushPiece(new PiecePosition(1, 4), run.Board));
		run.Board.GameStack.AddCommand(factory.CreateHitCommand(tank, new PiecePosition(1, 4), HitInfo.DefaultVikingHit(1), -1));
		Run("wait 1\n");
		Assert.Equal(gold + 12, Party.Economy.Gold);
	}

	[Fact]
	public void AVikingsHatListShowsItsHatAndEquipsAnotherAskingAgainWhenSomeoneWearsIt()
	{
		ShipScreen();
		var astrid = Party.GetVikingData(1);
		var iron = Give(EHatType.IRON, 2, astrid);
		var chef = Give(EHatType.CHEF, 1);

		// The dump shows Hat1 as the worn IRON hat and Hat2 as the unworn CHEF hat, so only the
		// first card has an Equipped line.
		var look = Run("click Hats1\nwait 0.1\nlook\n");
		Assert.Equal("      Frame\n      Model\n        Iron(Clone)\n          Main\n      Rank: Rank 2\n      Name: Iron helm\n      Description: +2 counter hit damage\n"
			+ "      RecycleValue: 6\n      Equipped: Worn by Astrid, Sneaky level 1", Card(look, "Hat1"));
		Assert.DoesNotContain("Equipped", Card(look, "Hat2"));

		Assert.Contains("Confirm: Wear it", Run("click Hat2\nwait 0.1\nlook\n"));
		Assert.Contains("Equipped: Worn by Bjorn, Tank level 1", Card(Run("click Confirm\nlook\n"), "Hat2"));
		// The half-second wait lets the selection dialog close before its absence is checked.
		Run("wait 0.5\n");
		Assert.Null(GameObject.Find("HatSelection(Clone)"));
		Assert.Equal(chef, HatManager.MyHat(Party.GetVikingData(0)));

		// The IRON hat is worn by Astrid, so confirming it raises the question below instead of
		// equipping at once.
		Run("click Hats1\nwait 0.1\nclick Hat1\nwait 0.1\nclick Confirm\nwait 0.5\n");
		Assert.Contains("Message: Another viking wears this hat. Take it off them?", Run("look\n"));
		Run("click Confirm\nwait 0.5\n");
		// Taking the hat from Astrid moves it to Bjorn and leaves the CHEF hat he wore unowned.
		Assert.Equal(new[] { Party.GetVikingData(0).GUID, System.Guid.Empty }, new[] { iron.Onwner, chef.Onwner });
		Assert.Equal(iron.GUID, HatManager.MyHat(Reloaded().GetVikingData(0)).GUID);

		// Bjorn now wears Hat1, so its dialog offers only Close and no Cancel.
		look = Run("click Hats1\nwait 0.1\nclick Hat1\nwait 0.1\nlook\n");
		Assert.Contains("Confirm: Close", look);
		Assert.DoesNotContain("Cancel: Cancel", look);
	}

	[Fact]
	public void RecyclingGivesTheHatsFuelAndKeepsTheListOpenSelectingReportsTheHatAndCloses()
	{
		ShipScreen();
		// In the recycling values asserted in this file, a hat gives three fuel per rank: 3 at
		// rank 1, 6 at rank 2, 9 at rank 3.
		var worn = Give(EHatType.NI, 1, Party.GetVikingData(0));
		Give(EHatType.LOKI, 3);
		HatSelectionDialog.OpenNew(null, EHatSelection.RECYCLE, null);
		Assert.Contains("Confirm: Recycle for 9 fuel", Run("click Hat2\nwait 0.1\nlook\n"));
		var look = Run("click Confirm\nwait 0.5\nlook\n");
		// 10 starting fuel plus 9 for the rank 3 LOKI hat gives 19.
		Assert.Contains("Fuel: 19", look);
		Assert.Equal("Hat1", string.Join(",", GameObject.Find("Cards").transform.Cast<Transform>().Select(card => card.name)));
		Assert.Equal(new[] { worn }, HatManager.All);
		var background = GameObject.Find("HatSelection(Clone)").GetComponentInChildren<Renderer>();
		var card = GameObject.Find("Hat1").GetComponentInChildren<Renderer>();
		// The remaining card must draw on the Popup layer, one order above the dialog's
		// background, so it is not hidden behind it.
		Assert.Equal(new object[] { "Popup", background.sortingOrder + 1 }, new object[] { card.sortingLayerName, card.sortingOrder });
		Assert.Equal(19ul, Reloaded().Economy.Fuel);

		Run("click Done\nwait 0.5\n");
		var selected = new List<Hat>();
		// SELECT mode passes the chosen hat to the callback; picking a worn hat asks first, and
		// the dialog closes after the answer.
		HatSelectionDialog.OpenNew(null, EHatSelection.SELECT, selected.Add);
		Run("click Hat1\nwait 0.1\nclick Confirm\nwait 0.5\n");
		Assert.Contains("Message: A viking wears this hat. Choose it anyway?", Run("look\n"));
		Run("click Confirm\nwait 0.5\n");
		Assert.Equal(worn.GUID, selected.Single().GUID);
		Assert.Null(GameObject.Find("HatSelection(Clone)"));

		// EQUIP mode with no viking given only lets a card be viewed and closed.
		HatSelectionDialog.OpenNew(null, EHatSelection.EQUIP, selected.Add);
		Assert.Contains("Confirm: Close", Run("click Hat1\nwait 0.1\nlook\n"));
	}

	[Fact]
	public void HatOMaticCraftsForSixFuelCombinesThreeHatsAndOpensRecycling()
	{
		ShipScreen();
		var look = Run("click HatOMaticButton\nwait 0.1\nclick Craft\nwait 0.1\nlook\n");
		// The craft dialog is opened from the Hat-O-Matic before any hats exist, so HatManager
		// holds only the crafted hat afterwards.
		Assert.Contains("Title: Craft a hat\n    Purple\n  Message\n  Content\n    CraftConfirm(Clone): A random rank 1 hat for 6 fuel\n  Buttons\n    Confirm: Craft\n    Cancel: Cancel", look);
		look = Run("click Confirm\nwait 0.5\nlook\n");
		var crafted = HatManager.All.Single();
		Assert.Equal(1, crafted.Rank);
		Assert.Contains("Fuel: 4", look);
		Assert.Contains("Name: " + GALLAVEL.Localization.RosettaStone.Interpret(crafted.Name), look);
		// With 4 fuel left, a second craft of 6 fails.
		Assert.Contains("Message: Not enough fuel", Run("click Confirm\nwait 0.5\nclick Craft\nwait 0.1\nlook\n"));

		Run("click Ok\nwait 0.5\n");
		Party.Economy.GiveFuel(10);
		// Trace of the fuel: 4 + 10 given + 3 for recycling the rank 1 hat = 17. Combining costs
		// 12, leaving the 5 asserted after MakeHat.
		HatManager.Recycle(crafted);
		Give(EHatType.FORTUNE, 1);
		Give(EHatType.FORTUNE, 2, Party.GetVikingData(0));
		Give(EHatType.FORTUNE, 1);
		Run("click Combine\nwait 0.1\n");
		// The three FORTUNE hats (ranks 1, 1 and 2, the middle one worn) fill the three slots, as
		// the slot dump below shows.
		Pick("Hat1", "Hat1", "Hat3", "Hat2");
		look = Run("look\n");
		Assert.Contains("Slot1: Fortune hat\n      Fortune(Clone)\n        Main\n    Slot2: Fortune hat\n      Fortune(Clone)\n        Main\n    Slot3: Fortune hat", look);
		// Three hats of one type give that type, here at rank 2, the highest picked rank. The cost
		// is 6 per rank of the result, the same rate as the rank 1 craft for 6.
		Assert.Contains("Info: Rank 2 Fortune hat for 12 fuel\n    Result: Fortune hat", look);
		look = Run("click MakeHat\nwait 0.5\nlook\n");
		Assert.Contains("Fuel: 5", look);
		Assert.Contains("Rank: Rank 2\n      Name: Fortune hat", look);
		Assert.Equal(5ul, Reloaded().Economy.Fuel);
		// Combining uses up the three picked hats and keeps only the result.
		Assert.Equal("FORTUNE 2", string.Join(",", HatManager.All.Select(hat => hat.Type + " " + hat.Rank)));

		Run("click Confirm\nwait 0.5\nclick Recycle\nwait 0.1\nclick Hat1\nwait 0.1\n");
		Assert.Contains("Confirm: Recycle for 6 fuel", Run("look\n"));
	}

	[Fact]
	public void MixedHatsCombineIntoARandomHatThatThePreviewCycles()
	{
		ShipScreen();
		Give(EHatType.VOR, 2);
		Give(EHatType.IRON, 3);
		Give(EHatType.NI, 2);
		Run("click HatOMaticButton\nwait 0.1\nclick Combine\nwait 0.1\n");
		Pick("Hat1", "Hat2", "Hat3");
		// Mixed types give a random hat at the highest picked rank (3), costing 18 fuel at 6 per
		// rank.
		Assert.Contains("Info: A random rank 3 hat for 18 fuel", Run("look\n"));
		var shown = new HashSet<string>();
		// The Result text is sampled 20 times, 0.05 seconds apart, and at least two different
		// names must appear while the preview cycles.
		for (int i = 0; i < 20; i++)
		{
			shown.Add(GameObject.Find("Result").GetComponent<tk2dTextMesh>().text);
			Run("wait 0.05\n");
		}
		Assert.True(shown.Count > 1);
		// 10 fuel is short of 18, so nothing is made and all three hats remain.
		Assert.Contains("Message: Not enough fuel", Run("click MakeHat\nwait 0.1\nlook\n"));
		Assert.Equal(3, HatManager.All.Count());
	}

	[Fact]
	public void TheHatTipShowsOnceUntilTheMenuAndIsLearnedOnceAHatIsWorn()
	{
		// With no hats, the ship screen shows neither the tip key nor the tip.
		Assert.DoesNotContain("HAT_TIP1", ShipScreen());
		Assert.DoesNotContain("Message: You have a hat!", Run("look\n"));
		var hat = Give(EHatType.POWER, 1);
		var tip = "Title: Hats\n    Purple\n  Message: You have a hat! Give it to a viking on the ship.";
		// Leaving through the menu and returning shows the tip once a hat exists.
		Assert.Contains(tip, Run("click BackButton\nwait 0.1\nclick PlayButton\nwait 2\nclick ShipButton\nwait 1\nlook\n"));
		// Within the same visit, reaching the ship again through the Hat-O-Matic does not show the
		// tip a second time.
		Assert.DoesNotContain(tip, Run("click Ok\nwait 0.5\nclick HatOMaticButton\nwait 0.1\nclick Leave\nwait 0.5\nlook\n"));
		Assert.Contains(tip, Run("click BackButton\nwait 0.1\nclick PlayButton\nwait 2\nclick ShipButton\nwait 1\nlook\n"));

		// Wearing a hat marks the tip as learned and saves that in "htl.svd".
		HatManager.Set(hat, Party.GetVikingData(0));
		Assert.False(HatTutorial.NeedTutorial);
		Assert.True(PersistencyAdapter.Current.Load<bool>("htl.svd"));
		// Taking the hat off again does not bring the tip back, because the learned flag stays
		// saved.
		hat.Onwner = System.Guid.Empty;
		Assert.DoesNotContain(tip, Run("click Ok\nwait 0.5\nclick BackButton\nwait 0.1\nclick PlayButton\nwait 2\nclick ShipButton\nwait 1\nlook\n"));
	}
}
