/*
 * Plays Level1 from the map and checks objectives and fail conditions: their progress texts, what
 * a won level gives (gold, a hat, a cleared node, scoreboard XP) and that a lost level gives none
 * of it. It also exercises the condition classes directly, with their goal caps and snapshots.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ObjectivesTests : GameTest
{
	// Level1 (defeat 4, 20 turns) chosen on the map and played.
	static CRun PlayLevel1()
	{
		Map();
		Run("click Level1\nclick PlayButton\nwait 4\n");
		// The run is read from the board singleton once the four-second wait has let the chosen
		// level start.
		return Guaranteed<CBoard>.Instance.CurrentMatch;
	}

	static void Hit(CRun run, IPiece piece)
	{
		// A hit of 99 at the piece's position is pushed onto the game stack, enough to kill the
		// monsters used here.
		run.Board.GameStack.AddCommand(run.Board.CommandFactory.CreateHitCommand(null, piece.Position, HitInfo.DefaultVikingHit(99), -1));
	}

	// Kills the monsters until the level is won with kills, the last one leaving the board cleared.
	static void WinClearing(CRun run, int kills)
	{
		// kills is a captured local that each kill event decrements. Each pass removes every
		// monster beyond the kills still due and hits the rest. For example, with 4 due and 6 on
		// the board, 2 are removed with DestroyPiece and 4 are hit; once none are due, every
		// remaining monster is removed.
		run.GameEventsRelay.OnEnemyKilled.Register(p => kills--);
		while (!run.Over)
		{
			var monsters = run.Board.Where(p => p.IsMonster).ToList();
			monsters.Skip(kills).ToList().ForEach(run.Board.DestroyPiece);
			monsters.Take(kills).ToList().ForEach(m => Hit(run, m));
			Run("wait 2\n");
		}
	}

	[Fact]
	public void TheObjectivesAndFailConditionsCountTheRunsEventsAndShowTheirTexts()
	{
		PlayLevel1();
		Assert.Contains("Objectives\n  Objective: Defeat 4 enemies\n    Progress: 0/4 defeated\n  FailCondition: 20 turns\n    Progress: 20 turns left\n", Run("look\n"));

		// The drag from cell (0,3) to screen point (712,440), in cell (5,3), makes one kill and
		// uses one turn, so progress reads 1/4 and 19 turns left.
		var shown = Run("mouse 352 432 down\nmouse 712 440 move\nmouse 712 440 up\nwait 1\nlook\n");
		Assert.Contains("  Objective: Defeat 4 enemies\n    Progress: 1/4 defeated\n  FailCondition: 20 turns\n    Progress: 19 turns left\n", shown);
	}

	[Fact]
	public void AWonLevelGivesItsRewardsClearsItsNodeAndShowsTheScoreboardThenTheMenu()
	{
		var run = PlayLevel1();
		var node = LevelManager.RequestChosen().Node;
		WinClearing(run, 4);
		Assert.Equal(0, run.Board.Stats.MonstersCount);
		Assert.True(Reloaded().Progression.Cleared(node));
		// The party starts with 150 gold and the level adds 50; exactly one hat is awarded.
		Assert.Equal(150ul + 50, PartyManager.Party.Economy.Gold);
		var hat = Assert.Single(HatManager.All);

		Assert.Contains("YouWin(Clone)\n  Title: Victory!\n", Run("wait 1\nlook\n"));
		Assert.Null(GameObject.Find("Scoreboard"));
		// The victory title shows after one second and the scoreboard after six more. Each viking
		// gains 100 XP and reaches level 2, and the all-clear bonus text adds 40; the fifth pool
		// viking also records 100 XP.
		var shown = Run("wait 6\nlook\n");
		Assert.Contains("      Viking1\n        Tank(Clone)\n        XpBar(Clone)\n          Fill\n          Level: Level 2\n        XpDelta(Clone): +100 XP\n", shown);
		Assert.Contains("    AllClear: All clear! +40 XP\n", shown);
		Assert.Contains("    Rewards\n      Reward1\n        Content: " + GALLAVEL.Localization.RosettaStone.Interpret(hat.Name) + "\n    Continue\n", shown);
		Assert.All(CBoard.s_scoreboardVikings, v => Assert.Equal(100, v.XP));
		Assert.Equal(100, PartyManager.Party.GetVikingData(4).XP);
		Assert.True(GameObject.Find("Tank(Clone)").GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("Jump"));

		// Continue puts the tank clone back as the first child of Viking1, and the menu is loaded
		// three seconds later.
		Run("click Continue\nwait 0.1\n");
		Assert.Equal("Tank(Clone)", GameObject.Find("Viking1").transform.GetChild(0).name);
		Run("wait 3\n");
		Assert.NotNull(GameObject.Find("Menu"));
	}

	[Fact]
	public void ALevelLostOnItsTurnLimitReturnsToTheMenuWithoutRewardsOrClearing()
	{
		var run = PlayLevel1();
		var node = LevelManager.RequestChosen().Node;
		// Ticking without any viking action runs out the 20 turns, so the run ends lost with 0
		// turns left, the starting 150 gold unchanged and the node not cleared.
		while (!run.Over)
		{
			run.Tick();
		}
		Assert.Contains("  FailCondition: 20 turns\n    Progress: 0 turns left\n", Run("wait 1\nlook\n"));
		Run("wait 4\n");
		Assert.NotNull(GameObject.Find("Menu"));
		Assert.Null(GameObject.Find("YouWin(Clone)"));
		Assert.False(PartyManager.Party.Progression.Cleared(node));
		Assert.Equal(150ul, PartyManager.Party.Economy.Gold);
	}

	[Fact]
	public void EachConditionCountsOnlyWhatItTracksUpToItsGoalAndRevertsToItsSnapshot()
	{
		var run = Play("Level1");
		var mutants = new HuntCondition(2, PieceUtils.EType.MUTANT_SNAIL);
		var tanks = new HuntCondition(1, PieceUtils.EType.TANK);
		var vip = new HuntVipCondition(1, 0);
		var kills = new KillEnemiesCondition(1);
		var gold = new GoldCollectCondition(10);
		var seconds = new SecondsCondition(1);
		// The conditions are built with their goals and initialized against the run, and a
		// snapshot is taken so that RevertToSnapshot can later undo all progress.
		var conditions = new ConditionsCollection { mutants, tanks, vip, kills, gold, seconds };
		conditions.Init(run);
		conditions.TakeSnapshot();

		// The two hits kill two mutant snails. The mutant and kill conditions complete, with kills
		// capped at 1/1, while the tank and marked-monster conditions do not. Gold counts the 4
		// given, and spending 3 does not lower it, so it reads 4/10. The one-second condition
		// completes during the 1.5 second wait.
		Hit(run, run.Board.GetPiece(new PiecePosition(3, 3)));
		Hit(run, run.Board.GetPiece(new PiecePosition(3, 1)));
		PartyManager.Party.Economy.GiveGold(4);
		PartyManager.Party.Economy.Make(new EconomyTransaction(3, 0));
		Run("wait 1.5\n");
		// The flags follow the initializer order: mutants, tanks, vip, kills, gold, seconds.
		Assert.Equal(new[] { true, false, false, true, false, true }, conditions.Select(c => c.Completed));
		Assert.Equal("2/2 mutant snails defeated", RosettaStone(mutants.ProgressCode));
		Assert.Equal("1/1 defeated", RosettaStone(kills.ProgressCode));
		Assert.Equal("4/10 gold", RosettaStone(gold.ProgressCode));
		Assert.Equal("0:0 left", RosettaStone(seconds.ProgressCode));
		Assert.Equal("Defeat 1 marked monsters", RosettaStone(vip.ExplanationCode));
		Assert.False(conditions.All);
		Assert.True(conditions.Any);

		// After the revert nothing is complete. Giving 40 gold then shows 10/10, capped at the
		// goal, and once Finish is called the seconds condition no longer completes.
		conditions.RevertToSnapshot();
		Assert.False(conditions.Any);
		PartyManager.Party.Economy.GiveGold(40);
		Assert.Equal("10/10 gold", RosettaStone(gold.ProgressCode));
		conditions.Finish();
		Run("wait 1.5\n");
		Assert.False(seconds.Completed);
	}

	static string RosettaStone(string code)
	{
		return GALLAVEL.Localization.RosettaStone.Interpret(code);
	}
}
