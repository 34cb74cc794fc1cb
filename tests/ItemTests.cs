/*
 * Checks the backpack items in Level1: picking an item in the opened backpack, which targets each
 * item accepts, what each item does to pieces, statuses and durations, and buying and selling in
 * the world map shop. Items are placed in the backpack before the level starts, then chosen with
 * Select and aimed with Touch, which turns board cells into the mouse commands the game reads.
 * Results are read from the board's pieces, from run.SelectedItem (the zero-based chosen slot, -1
 * for none) and from the "look" dump.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// Cell (x, y) of the board is at screen point (352 + 72x, 216 + 72y). In Level1 the tank is at (0,3), the sneaky
// at (0,2), the shooter at (0,1) and snails at (3,3), (5,2), (3,1), (6,1).
public class ItemTests : GameTest
{
	/// <summary>
	/// Items given before Play are already in the backpack when the board is built; they fill the
	/// slots in the order passed.
	/// </summary>
	static CRun Play(params IItem[] items)
	{
		foreach (var item in items)
		{
			Backpack.Instance.GiveItem(item);
		}
		return Play("Level1");
	}

	// Opens the backpack and picks the item in slot n (1 to 5).
	static void Select(int n)
	{
		// No wait comes between opening the backpack and clicking the slot; the 0.2 seconds after
		// it let the backpack close.
		Run("click Backpack\nclick Item" + n + "\nwait 0.2\n");
	}

	// A touch from one cell to another (the same cell for a tap), then time for what it started.
	static string Touch(int x, int y, int toX, int toY)
	{
		// Worked example: Touch(3, 3) presses at (568, 432) and releases at the same point.
		// Touch(2, 2, 3, 1) presses at (496, 360) and releases at (568, 288), which makes a drag.
		return Run("mouse " + (352 + 72 * x) + " " + (216 + 72 * y) + " down\nmouse " + (352 + 72 * toX) + " " + (216 + 72 * toY) + " up\nwait 1\nlook\n");
	}

	static string Touch(int x, int y)
	{
		return Touch(x, y, x, y);
	}

	[Fact]
	public void AnItemPickedInTheOpenedBackpackIsUsedOnAValidCellAndLeavesItsSlot()
	{
		var run = Play();
		// Clicking an empty backpack only shows a text and opens no panel.
		Assert.Contains("  Text: The backpack is empty\n", Run("click Backpack\nlook\n"));
		Assert.Null(GameObject.Find("BackpackOpen(Clone)"));

		Backpack.Instance.GiveItem(ItemFactory.OrbitalStrike);
		Assert.Contains("BackpackOpen(Clone)\n  Icon\n  Item1\n    Title: Orbital Strike\n    Description: Hits a monster or object for 2\n  Close\n",
			Run("click Backpack\nwait 0.1\nlook\n"));
		Run("click Item1\nwait 0.2\n");
		Assert.Null(GameObject.Find("BackpackOpen(Clone)"));
		Assert.Equal(0, run.SelectedItem);
		var icon = GameObject.Find("SelectedItem").GetComponent<SpriteRenderer>();
		Assert.True(icon.enabled);
		Assert.Equal("OrbitalStrike", icon.sprite.name);

		var used = new List<IItem>();
		CLogicBoard.EventBroadcaster.ItemUse.Register(used.Add);
		// A viking is not a valid target for the strike, so no ItemUse event fires and the item
		// stays chosen.
		Touch(0, 3);
		Assert.Empty(used);
		var look = Touch(3, 3);
		CLogicBoard.EventBroadcaster.ItemUse.Unregister(used.Add);
		Assert.Equal(new[] { ItemFactory.OrbitalStrike }, used);
		// The snail at (3,3) takes the hit and its cell is left empty.
		Assert.Contains("  EMPTY (3,3)\n", look);
		Assert.Equal(-1, run.SelectedItem);
		Assert.True(Backpack.Instance.IsEmpty);
		Assert.False(icon.enabled);
	}

	[Fact]
	public void PotionsGoOnlyToVikingsMissingWhatTheyGiveAndRejuvenationFillsLifeAndEnergy()
	{
		var run = Play(ItemFactory.SmallLifePotion, ItemFactory.FullEnergyPotion, ItemFactory.Rejuvenation);
		var tank = (LogicVikingPiece)At(run, 0, 3);
		var sneaky = (LogicVikingPiece)At(run, 0, 2);
		// Use returns false on a monster's cell, so potions are refused there without any touch.
		Assert.False(ItemFactory.SmallLifePotion.Use(run.Board, new PiecePosition(3, 3)));
		Select(1);
		Assert.Contains("  TANK (0,3)\n    Life\n", Touch(0, 3));
		// At full life the tank is not a valid target, so the potion stays chosen.
		Assert.Equal(0, run.SelectedItem);
		tank.Life.TakeDamage(5);
		Assert.DoesNotContain("Life\n", Touch(0, 3));
		// Trace: max life − 5 damage + 2 healed = max life − 3.
		Assert.Equal(tank.Life.MaxLife - 3, tank.Life.CurrentLife);

		// Leaves the sneaky with 1 energy.
		sneaky.Energy.Spend(sneaky.Energy.Maximum - 1);
		Select(2);
		Assert.Contains("  SNEAKY (0,2)\n    Mana\n", Run("look\n"));
		Touch(0, 2);
		Assert.Equal(sneaky.Energy.Maximum, sneaky.Energy.Current);

		tank.Energy.Spend(1);
		Select(3);
		Touch(0, 3);
		Assert.Equal(new[] { tank.Life.MaxLife, tank.Energy.Maximum }, new[] { tank.Life.CurrentLife, tank.Energy.Current });
		Assert.True(Backpack.Instance.IsEmpty);
	}

	[Fact]
	public void ArmorTakesTheNextHitAndSaltLastsUntilTheVikingsNextAttack()
	{
		var run = Play(ItemFactory.Armor, ItemFactory.Salt);
		var board = run.Board;
		var tank = (LogicVikingPiece)At(run, 0, 3);
		Select(1);
		Touch(0, 3);
		// The armor absorbs the first 2-damage hit and the second lands, so life ends 2 below max.
		for (var i = 0; i < 2; i++)
		{
			board.GameStack.AddCommand(board.CommandFactory.CreateHitCommand(null, tank.Position, HitInfo.DefaultMonsterHit(2), -1));
			Run("wait 1\n");
		}
		Assert.Equal(tank.Life.MaxLife - 2, tank.Life.CurrentLife);

		Select(2);
		Touch(0, 3);
		Assert.Equal(1, tank.Status.Count);
		// The same drag along row 3 as an attack; the salt status ends with it.
		Run("mouse 352 432 down\nmouse 712 440 move\nmouse 712 440 up\nwait 1\n");
		Assert.Equal(0, tank.Status.Count);
	}

	[Fact]
	public void TheLaserSweepHitsTheMonstersOfTheTouchedRowAndNotItsViking()
	{
		var run = Play(ItemFactory.LaserSweep);
		var shooter = (LogicVikingPiece)At(run, 0, 1);
		var snail = new LogicMeleeSnailPiece(new PiecePosition(5, 1), run.Board);
		run.Board.SetPiece(snail);
		Select(1);
		// Touching the row's own viking does not use the sweep, so the item stays chosen.
		Touch(0, 1);
		Assert.Equal(0, run.SelectedItem);
		var look = Touch(3, 1);
		Assert.Contains("  EMPTY (3,1)\n", look);
		// The snail placed at (5,1) dies, while the shooter at (0,1) in the same row keeps full
		// life and the snail in row 3 is untouched.
		Assert.False(snail.Life.IsAlive);
		Assert.Equal(shooter.Life.MaxLife, shooter.Life.CurrentLife);
		Assert.Contains("  MUTANT_SNAIL (3,3)\n", look);
	}

	[Fact]
	public void RageMakesAMonsterAttackNowTheIceRifleStopsItAndChaosHitsFivePiecesAtOnce()
	{
		var run = Play(ItemFactory.Rage, ItemFactory.IceRifle, ItemFactory.Chaos);
		var board = run.Board;
		var snail = new LogicMeleeSnailPiece(new PiecePosition(1, 3), board);
		board.SetPiece(snail);
		var attacks = 0;
		snail.OnAttack.Register(() => attacks++);
		Select(1);
		// Taps cell (1,3), at 352 + 72 and 216 + 72×3. The attack is counted before any wait, so
		// rage makes the snail attack at once.
		Run("mouse 424 432 down\nmouse 424 432 up\n");
		Assert.Equal(1, attacks);
		Run("wait 1\n");
		Select(2);
		Touch(1, 3);
		Assert.False(snail.CanAttack.Free);

		var occupied = board.Where(p => !p.IsEmpty).Select(p => p.Position).ToList();
		// Shielded pieces don't die, so four kills can't win the level before the fifth hit lands.
		occupied.ForEach(p => board.GetPiece(p).AddStatus(new LogicPiece.ShieldStatus(), DurationFactory.Forever));
		var hits = new List<PiecePosition>();
		ItemFactory.ChaosItem.OnUsePosition.Register(hits.Add);
		// Chaos needs no target: using it clears the chosen item at once, and its hits land during
		// the following wait.
		Run("click Backpack\nclick Item3\nwait 0.2\n");
		Assert.Equal(-1, run.SelectedItem);
		Run("wait 2\n");
		ItemFactory.ChaosItem.OnUsePosition.Unregister(hits.Add);
		// Five distinct positions, each one that held a piece when the shields were added.
		Assert.Equal(5, hits.Distinct().Count());
		Assert.All(hits, p => Assert.Contains(p, occupied));
		Assert.True(Backpack.Instance.IsEmpty);
	}

	[Fact]
	public void TheTeleportTakesAMonsterThenAnEmptyCellAndTheReplacementSwapsTwoMonstersByADrag()
	{
		var run = Play(ItemFactory.Teleport, ItemFactory.Replecement);
		var snail = At(run, 3, 3);
		var other = At(run, 3, 1);
		Select(1);
		Touch(0, 3);
		Touch(3, 3);
		// A tap off the board cancels the teleport without using it.
		Run("mouse 100 100 down\nmouse 100 100 up\n");
		Assert.Equal(-1, run.SelectedItem);
		Select(1);
		// An empty cell first is ignored, and so is the occupied (5,2) after the snail; only an
		// empty cell after a monster moves it.
		Touch(2, 2);
		Touch(3, 3);
		Touch(5, 2);
		Assert.Equal(0, run.SelectedItem);
		Assert.Contains("  MUTANT_SNAIL (2,2)\n", Touch(2, 2));
		Assert.Equal(-1, run.SelectedItem);

		Select(2);
		Touch(2, 2, 3, 1);
		// The replacement drag from (2,2) to (3,1) swaps the two snails' positions.
		Assert.Equal(new[] { new PiecePosition(3, 1), new PiecePosition(2, 2) }, new[] { snail.Position, other.Position });
		Assert.True(Backpack.Instance.IsEmpty);
	}

	[Fact]
	public void TheTimeMachinesStretchTheRunningDurationsOrEndThem()
	{
		var run = Play(ItemFactory.TimeMachineSlow, ItemFactory.TimeMachineFoward);
		var moves = run.Board.Duration.PlayerMoves(3);
		Run("click Backpack\nclick Item1\nwait 0.2\n");
		// The slow machine doubles the running player-moves duration from 3 to 6.
		Assert.Equal(6, moves.Count);
		var ticks = run.Board.Duration.GameTicks(2);
		Run("click Backpack\nclick Item2\nwait 0.2\n");
		// The forward machine expires both kinds of running duration.
		Assert.True(moves.IsExpired && ticks.IsExpired);
		Assert.True(Backpack.Instance.IsEmpty);
	}

	[Fact]
	public void TheShopSellsIntoAFreeBackpackSlotForGoldAndBuysBackAfterAConfirmation()
	{
		Map();
		// The Level1 node is cleared before the shop is opened; the transaction takes all the
		// party's gold, so nothing can be bought yet.
		Party.Progression.Clear(Node("Level1"));
		var economy = PartyManager.Party.Economy;
		economy.Make(new EconomyTransaction((uint)economy.Gold, 0));
		Assert.Contains("  Shop(Clone)\n    Items\n      HealthSmall\n        Price: 200\n      EnergySmall\n        Price: 400\n",
			Run("wait 0.1\nclick Shop\nwait 0.1\nlook\n"));
		Assert.Contains("  Message: Not enough gold\n", Run("click HealthSmall\nlook\n"));
		Assert.True(Backpack.Instance.IsEmpty);

		economy.GiveGold(500);
		// The drag buys the small health potion; trace: 500 − 200 = 300, and the two minor potions
		// take 170, leaving the 130 asserted.
		Run("mouse 352 504 down\nmouse 496 144 up\nclick HealthMinor\nclick EnergyMinor\n");
		Assert.Contains("  Message: The backpack is full\n", Run("click HealthMinor\nlook\n"));
		Assert.Equal(130UL, economy.Gold);
		economy = Reloaded().Economy;
		var backpack = Backpack.Instance;
		// The bought potions sit in slots 0 to 2 in purchase order and survive the reload.
		Assert.Equal(new[] { ItemFactory.SmallLifePotion, ItemFactory.MinorLifePotion, ItemFactory.MinorEnergyPotion }, new[] { 0, 1, 2 }.Select(backpack.GetItem));
		var slot = GameObject.Find("ShopBackpackSlot(Clone)").GetComponent<BackpackSlot>();
		var icon = slot.GetComponent<SpriteRenderer>();
		var potion = icon.sprite.name;
		// Locking the slot keeps its potion sprite.
		slot.SetLock();
		Run("wait 0.1\n");
		Assert.Equal(potion, icon.sprite.name);

		// Dragging the slot to (928, 432) offers the sale at 150 gold, less than its 200 price.
		Assert.Contains("  Message: Sell Small Health Potion for 150 gold?\n", Run("mouse 496 144 down\nmouse 928 432 up\nwait 0.1\nlook\n"));
		Run("click Cancel\nwait 0.5\n");
		Assert.Equal(ItemFactory.SmallLifePotion, backpack.GetItem(0));
		Assert.Contains("  Message: Heals a viking 2 life\n", Run("click ShopBackpackSlot(Clone)\nwait 0.1\nlook\n"));
		Run("click Confirm\nwait 0.5\n");
		Assert.True(backpack.GetItem(0).IsEmpty);
		// Trace: 130 + 150 = 280 after the confirmed sale.
		Assert.Equal(280UL, economy.Gold);
	}
}
