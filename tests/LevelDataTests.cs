/*
 * Checks that Level1 to Level6 build from their resources into levels with parts, cell layouts,
 * caps, VIPs, requirements, modifiers, objectives, rewards and fail conditions. Load builds a
 * Level from the resource's data. Cell reads one cell's spawn balance, and Roll draws from it with
 * no types excluded, so a cell with one possible type always gives it.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using EType = PieceUtils.EType;

public class LevelDataTests : GameTest
{
	static ILevel Load(int n)
	{
		ILevelProvider provider = Resources.Load<LevelInstance>("Levels/Level" + n);
		return new Level(provider.BuildLevelData());
	}

	static ISlotBalance Cell(ILevel level, int part, int x, int y)
	{
		return level.GetPart(part).Layout.Balance(new PiecePosition(x, y));
	}

	static EType Roll(ILevel level, int part, int x, int y)
	{
		return Cell(level, part, x, y).Random(new HashSet<EType>());
	}

	[Fact]
	public void EachLevelBuildsWithItsPartsLayoutsAndConditions()
	{
		var levels = Enumerable.Range(1, 6).Select(Load).ToArray();
		Assert.Equal(new[] { "Level1", "Level2", "Level3", "Level4", "Level5", "Level6" }, levels.Select(l => l.Name));
		// Every non-tutorial level puts SLOT0 at (0,3) of its first part.
		Assert.All(levels.Where(l => !l.IsTutorial), l => Assert.Equal(EType.SLOT0, Roll(l, 0, 0, 3)));

		var one = levels[0];
		Assert.Equal(2f, Cell(one, 0, 6, 3).Weight(EType.MUTANT_SNAIL));
		Assert.Equal(1f, Cell(one, 0, 6, 3).Weight(EType.EMPTY));
		Assert.Equal(1, one.GetPart(0).Layout.Cap(EType.VULCAN_SNAIL));
		// A type with no cap in the layout reads as int.MaxValue.
		Assert.Equal(int.MaxValue, one.GetPart(0).Layout.Cap(EType.MUTANT_SNAIL));
		Assert.IsType<KillEnemiesCondition>(one.Objectives[0]);
		Assert.IsType<GoldReward>(one.Rewards[0]);
		Assert.IsType<TurnsCondition>(one.FailConditions[0]);

		var two = levels[1];
		Assert.Equal(EType.EMPTY, Roll(two, 0, 4, 4));
		Assert.Equal(EType.SPIDER, Roll(two, 1, 4, 4));
		// Part 7 of Level2 reports index 1.
		Assert.Equal(1, two.GetPart(7).Index);
		Assert.IsType<AdvancePartsCondition>(two.Objectives[0]);
		Assert.IsType<FuelReward>(two.Rewards[1]);

		var vip = levels[2];
		Assert.Equal(EType.VIP0, Roll(vip, 0, 7, 2));
		Assert.Equal(EType.TEMPLE_SNAIL_ARMORED, vip.Vips[0].MonsterType);
		Assert.IsType<HuntVipCondition>(vip.Objectives[0]);

		var tutorial = levels[3];
		Assert.True(tutorial.IsTutorial);
		Assert.Equal(3, tutorial.GetPart(0).Lanes);
		Assert.Equal(EType.DUMMY, Roll(tutorial, 0, 6, 2));
		Assert.Equal(EType.REQUIREMENT0, Roll(tutorial, 0, 0, 3));
		// The tutorial's first requirement is read against the current party and resolves to Leif.
		var required = new PartyRequirementsReader(PartyManager.Party, tutorial.Requirements).GetRequired(0);
		Assert.Equal("Leif", PartyManager.Party.GetVikingData(required).Name);

		var items = levels[4];
		Assert.Equal(new[] { EType.CHEST0, EType.LEVER0, EType.SPIKE_TRAP, EType.DOOR0, EType.FIRE_TRAP_WEST, EType.GOLD_BUSH },
			new[] { Roll(items, 0, 0, 4), Roll(items, 0, 2, 2), Roll(items, 0, 4, 2), Roll(items, 0, 5, 2), Roll(items, 0, 5, 1), Roll(items, 0, 6, 4) });
		Assert.IsType<OpenChestsCondition>(items.Objectives[0]);
		Assert.IsType<GoldCollectCondition>(items.Objectives[1]);

		var boss = levels[5];
		Assert.Equal(EType.BEAST, Roll(boss, 0, 6, 2));
		// The weight 2 for EMPTY at (5,0) shows that cell is not fixed, unlike the rolled cells
		// asserted here.
		Assert.Equal(2f, Cell(boss, 0, 5, 0).Weight(EType.EMPTY));
		Assert.Equal(EType.FAT_SNAIL, Roll(boss, 0, 6, 0));
		Assert.Equal(1, boss.Modifiers.Fury);
		Assert.Equal(EMusicTheme.Lava, boss.MusicTheme);
		Assert.IsType<SecondsCondition>(boss.FailConditions[0]);
	}
}
