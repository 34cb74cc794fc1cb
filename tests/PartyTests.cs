/*
 * Checks the viking party. It covers the new-game defaults and their saving and loading, gold and
 * fuel with their on-screen deltas and limits, and viking levels, upgrades and the pieces built
 * from them. It also covers hiring on the ship screen and ship upgrades. Reloaded gives a party
 * read back from the save, compared with the live one.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class PartyTests : GameTest
{
	static string Sprite(string name)
	{
		return GameObject.Find(name).GetComponent<UISprite>().spriteName;
	}

	[Fact]
	public void NewGamePartyIsSavedAndLoadedOnTheNextStart()
	{
		// A new game has five vikings in named slots, 150 gold and 10 fuel.
		Assert.Contains("Slot1: Bjorn\n    Slot2: Astrid\n    Slot3: Leif\n    Slot4: Ingrid\n    Slot5: Erik\n  Gold: 150\n  Fuel: 10", ShipScreen());
		Assert.Equal(5, Party.StartingCount);
		Assert.Empty(Party.Ship.Upgrades);
		Assert.IsType<WorldProgression>(Party.Progression);
		var astrid = Party.GetVikingData(1);
		// The XP is saved before the reload; the loaded party holds a new object with the same
		// GUID, class and 120 XP.
		astrid.GainXP(120, null, false);
		PartyManager.RequestSave();

		var loaded = Reloaded();
		Assert.NotSame(astrid, loaded.GetVikingData(1));
		Assert.Equal(new object[] { astrid.GUID, astrid.GetVikingClass() }, new object[] { loaded.GetVikingData(1).GUID, loaded.GetVikingData(1).GetVikingClass() });
		Assert.Equal(120, loaded.GetViking(astrid.GUID).XP);
		Assert.Equal(5, loaded.Pool.Count);
		// All five starting vikings are in use.
		Assert.True(loaded.IsInUse(loaded.Pool[4]));
		Assert.Equal(150ul, loaded.Economy.Gold);
		Assert.IsType<WorldProgression>(loaded.Progression);
	}

	[Fact]
	public void GoldAndFuelShowTheirChangeAndRewardsAreSaved()
	{
		ShipScreen();
		// 150 + 25 gives 175 gold and 10 + 5 gives 15 fuel; one ValueDelta clone appears per gain,
		// and the reloaded party shows the gold was saved.
		new GoldReward(25).Give();
		new FuelReward(5).Give();
		var look = Run("wait 0.1\nlook\n");
		Assert.Contains("Gold: 175\n  Fuel: 15", look);
		Assert.Contains("ValueDelta(Clone)\n  Text: ^cFD2F+^cFFFF25\nValueDelta(Clone)\n  Text: ^cFD2F+^cFFFF5", look);
		Assert.Equal(new ulong[] { 175, 15 }, new[] { Reloaded().Economy.Gold, Party.Economy.Fuel });

		// Spending 3 fuel leaves 12 and shows a minus delta; the deltas are gone after 1.5
		// seconds.
		Party.Economy.Make(new FuelTransaction(3));
		Assert.Contains("Fuel: 12", Run("wait 0.1\nlook\n"));
		Assert.Contains("Text: ^cF44F-^cFFFF3", Run("look\n"));
		Assert.DoesNotContain("ValueDelta", Run("wait 1.5\nlook\n"));
		Assert.Equal(0.1f, Party.GoldBonus);
		Assert.Equal(0f, Party.FuelBonus);
	}

	[Fact]
	public void TransactionOverBudgetFailsAndChangesNothing()
	{
		var economy = Party.Economy;
		var changes = new List<int>();
		economy.OnGoldValueChanged.Register(changes.Add);
		economy.OnFuelValueChanged.Register(changes.Add);

		// 151 gold exceeds the 150 held and 11 fuel exceeds the 10, so both transactions fail with
		// no change event. Spending exactly 150 and 10 then succeeds. Giving 200 fuel from 0 stops
		// at 99, and the fuel event reports 99, the amount actually added.
		Assert.False(economy.Make(new EconomyTransaction(151, 1)).Successful);
		Assert.False(economy.Make(new EconomyTransaction(1, 11)).Successful);
		Assert.Equal(new ulong[] { 150, 10 }, new[] { economy.Gold, economy.Fuel });
		Assert.Empty(changes);

		Assert.True(economy.Make(new EconomyTransaction(150, 10)).Successful);
		economy.GiveFuel(200);
		Assert.Equal(new ulong[] { 0, 99 }, new[] { economy.Gold, economy.Fuel });
		Assert.Equal(new[] { -150, -10, 99 }, changes);
	}

	[Fact]
	public void VikingsLevelUpEarnUpgradesAndBuildTheirPieces()
	{
		ShipScreen();
		var sprite = GameObject.Find("UpgradePoints").GetComponent<SpriteRenderer>();
		var bjorn = Party.GetVikingData(0);
		var levels = new List<int>();
		bjorn.OnLevelChanged.Register((level, old) => levels.AddRange(new[] { level, old }));
		// At level 1 Bjorn has 10 life, 3 energy, 2 attack and no credits. 100 XP raises him to
		// level 2 with 12 life, 3 attack and one credit, and the UpgradePoints sprite turns on
		// within a second.
		Assert.Equal(new[] { 1, 10, 3, 2, 0 }, new[] { bjorn.CalculateLevel(), bjorn.CalculateMaxLife(), bjorn.CalculateMaxEnergy(), bjorn.CalculateAttackPower(), bjorn.CalculateUpgradeCredits() });
		Assert.False(sprite.enabled);

		bjorn.SnapXP();
		bjorn.GainXP(100, EXpRewardType.PARTY_ON_SHIP, false);
		Run("wait 1\n");
		Assert.True(sprite.enabled);
		Assert.Equal(new[] { 2, 12, 3, 3, 1 }, new[] { bjorn.CalculateLevel(), bjorn.CalculateMaxLife(), bjorn.CalculateMaxEnergy(), bjorn.CalculateAttackPower(), bjorn.CalculateUpgradeCredits() });

		// The first upgrade spends the credit and 50 gold (150 to 100), sets bit 1 and lifts max
		// life from 12 to 15, which turns the sprite off again.
		Assert.True(bjorn.ApplyUpgrade(bjorn.Upgrade(0, 0)));
		Run("wait 1\n");
		Assert.False(sprite.enabled);
		Assert.Equal(new[] { 15, 0, 1 }, new[] { bjorn.CalculateMaxLife(), bjorn.CalculateUpgradeCredits(), bjorn.UpgradesBits });
		Assert.Equal(100ul, Party.Economy.Gold);

		// The piece built from Bjorn takes the upgraded 15 life; slot 2 builds a shooter piece,
		// and a default berserker has 8 life.
		var piece = (LogicVikingPiece)Party.BuildViking(0, new PiecePosition(0, 0), null);
		Assert.Equal(15, piece.Life.MaxLife);
		Assert.IsType<CLogicVikingShooterPiece>(Party.BuildViking(2, new PiecePosition(1, 0), null));
		Assert.IsType<CLogicVikingShooterPiece>(Party.BuildDefaultShooter(new PiecePosition(1, 0), null));
		Assert.Equal(8, Party.BuildDefaultBerzerker(new PiecePosition(2, 0), null).Life.MaxLife);
		// 15 damage kills Bjorn's piece, so slot 0 reads dead until ResetLifeData restores the
		// party's life data.
		piece.Life.TakeDamage(15);
		Assert.Equal(new[] { false, true }, new[] { Party.IsAlive(0), Party.IsAlive(1) });
		Party.ResetLifeData();
		Assert.True(Party.IsAlive(0));

		// RevertXP returns to the snapshot of 0 XP; level events arrive as (new, old) pairs, first
		// 2 from 1 and then 1 from 2.
		bjorn.RevertXP();
		Assert.Equal(new[] { 2, 1, 1, 2 }, levels);
		Assert.Equal(0, bjorn.XP);
	}

	[Fact]
	public void UpgradesNeedAnOpenTierCreditsAndGold()
	{
		var bjorn = Party.GetVikingData(0);
		var leif = Party.GetVikingData(2);
		var thickSkin = bjorn.Upgrade(0, 0);
		// Bjorn's upgrade cannot go to Leif. On Bjorn it fails on two grounds at once, reported as
		// combined flags.
		Assert.Equal(EUpgradeApplyResult.THIS_UPGRADE_CANT_BE_APPLIED_TO_THIS_VIKING, leif.CanApplyUpgrade(thickSkin));
		Assert.Equal(EUpgradeApplyResult.UPGRADE_BLOCKED | EUpgradeApplyResult.NOT_ENOUGHT_UPGRADE_POINTS, bjorn.CanApplyUpgrade(thickSkin));

		// 250 XP gives the credits for the second upgrade, which costs 100 and leaves 50 gold. The
		// next tier is blocked and too expensive, and reapplying the owned one reports
		// ALREADY_OWNED with the money flag. A failed apply takes no gold, and removing the
		// upgrade drops its skill.
		bjorn.GainXP(250, null, false);
		Assert.True(bjorn.ApplyUpgrade(bjorn.Upgrade(0, 1)));
		Assert.True(bjorn.HasEnhancementSkill);
		Assert.Equal(EUpgradeApplyResult.UPGRADE_BLOCKED | EUpgradeApplyResult.NOT_ENOUGHT_MONEY, bjorn.CanApplyUpgrade(bjorn.Upgrade(0, 2)));
		Assert.Equal(EUpgradeApplyResult.ALREADY_OWNED | EUpgradeApplyResult.NOT_ENOUGHT_MONEY, bjorn.CanApplyUpgrade(bjorn.Upgrade(0, 1)));
		Assert.False(bjorn.ApplyUpgrade(bjorn.Upgrade(0, 2)));
		Assert.Equal(50ul, Party.Economy.Gold);
		Assert.True(bjorn.RemoveUpgrade(bjorn.Upgrade(0, 1)));
		Assert.False(bjorn.HasEnhancementSkill);
	}

	[Fact]
	public void BuyingAVikingFromTheShipScreen()
	{
		ShipScreen();
		Assert.Equal("Tank_Shop", Sprite("VIKING_CENTER"));
		// One step right from Tank gives Sneaky; two steps left from Sneaky give Shooter.
		Run("click RightCycleClass\nwait 0.1\n");
		Assert.Equal("Sneaky_Shop", Sprite("VIKING_CENTER"));
		Run("click LeftCycleClass\nclick LeftCycleClass\nwait 0.1\n");
		Assert.Equal("Shooter_Shop", Sprite("VIKING_CENTER"));
		var hired = new List<IVikingData>();
		Party.OnVikingHire.Register(hired.Add);

		// The hire costs 100 gold (150 to 50) and places the new shooter at pool index 5, not in
		// use. The second click hires no one and spends nothing, and the reload shows the
		// six-viking pool was saved.
		Assert.Contains("GoldLabel: 50", Run("click BuyViking\nwait 0.1\nlook\n"));
		Assert.Equal(CVikingParty.ShooterVikingClass, hired[0].GetVikingClass());
		Assert.Same(hired[0], Party.Pool[5]);
		Assert.False(Party.IsInUse(hired[0]));
		Run("click BuyViking\nwait 0.1\n");
		Assert.Single(hired);
		Assert.Equal(6, Reloaded().Pool.Count);
		Assert.Equal(50ul, Party.Economy.Gold);

		// The back button goes through the loading screen to the main menu.
		Assert.Contains("LoadingScreen", Run("click VP_BackButton\nwait 0.1\nlook\n"));
		Assert.Contains("MainMenu(Clone)", Run("wait 5\nlook\n"));
	}

	[Fact]
	public void ShipUpgradesAreSavedWithTheParty()
	{
		var ship = Party.Ship;
		// Acquiring the same upgrade twice keeps one entry, and Remove succeeds only while it is
		// present.
		ship.Acquire(ShipUpgradeFactory.MysteryDetector);
		ship.Acquire(ShipUpgradeFactory.MysteryDetector);
		Assert.Single(ship.Upgrades);
		PartyManager.RequestSave();

		ship = Reloaded().Ship;
		Assert.True(ship.Contains(ShipUpgradeFactory.MysteryDetector));
		Assert.False(ship.Contains(ShipUpgradeFactory.SuperMysteryDetector));
		Assert.True(ship.Remove(ShipUpgradeFactory.MysteryDetector));
		Assert.False(ship.Remove(ShipUpgradeFactory.MysteryDetector));
	}
}
