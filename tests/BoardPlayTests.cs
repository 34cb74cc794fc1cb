/*
 * Plays levels through mouse scripts and direct commands on the board's game stack, then checks
 * the order of events, positions, life and counts that follow. Each test starts a level with Play,
 * reads pieces with At and pushes callbacks into a log list whose exact order is asserted. Input
 * goes through Run as text lines, and Cheat sends keys with the developer keys on. Mouse points
 * come from the cell formula in the class comment.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

// Cell (x, y) of the board is at screen point (352 + 72x, 216 + 72y).
public class BoardPlayTests : GameTest
{
	[Fact]
	public void ADraggedVikingWalksAlongItsRowAndItsHitKillsTheFirstMonster()
	{
		var run = Play("Level1");
		var tank = (LogicVikingPiece)At(run, 0, 3);
		var monsters = run.Board.Stats.MonstersCount;
		var log = new List<string>();
		tank.Events.OnWalkStep.Register(new StackEventSelfRegister(ELinkPlayMoment.POS_TICK, 0f, () => log.Add("step " + tank.Position)));
		run.GameEventsRelay.OnEnemyKilled.Register(p => log.Add("killed " + p.Position));
		run.GameEventsRelay.OnMovementExecuted.Register(() => log.Add("moved"));
		run.GameEventsRelay.OnTurnExecuted.Register(() => log.Add("turn"));

		// 352 432 is cell (0,3), the tank's cell; 712 = 352 + 72·5, so the drag ends over cell
		// (5,3). While the button is still down the path and damage preview show, but nothing has
		// run yet, so the log must stay empty.
		var dragging = Run("mouse 352 432 down\nmouse 500 432 move\nmouse 712 440 move\nlook\n");
		Assert.Equal(3, Regex.Matches(dragging, "DragCellEmptyPrefab").Count);
		Assert.Contains("  DamagePreview(Clone): ^cF44F2\n", dragging);
		Assert.Empty(log);

		var shown = Run("mouse 712 440 up\nwait 1\nlook\n");
		// The walk stops at (2,3), next to the first monster in the row: two steps, the kill at
		// (3,3), and then the movement and turn events in that order.
		Assert.Equal(new[] { "step (1,3)", "step (2,3)", "killed (3,3)", "moved", "turn" }, log);
		Assert.Contains("  TANK (2,3)\n", shown);
		Assert.Contains("  EMPTY (3,3)\n", shown);
		Assert.DoesNotContain("Drag", shown);
		Assert.Equal(monsters - 1, run.Board.Stats.MonstersCount);
	}

	[Fact]
	public void TheMonstersAnswerOnceTheVikingsCommandsAreResolvedAndCommandsOfPiecesThatLeftAreDropped()
	{
		var run = Play("Level1");
		var board = run.Board;
		var stack = board.GameStack;
		var factory = board.CommandFactory;
		var sneaky = At(run, 0, 2);
		var shooter = At(run, 0, 1);
		// The snail is placed at (1,2), beside the sneaky viking at (0,2), so it has a target for
		// the answer that must come after the vikings' hits.
		var snail = new LogicMeleeSnailPiece(new PiecePosition(1, 2), board);
		board.SetPiece(snail);
		var log = new List<string>();
		snail.OnAttack.Register(() => log.Add("answer"));
		run.GameEventsRelay.OnMovementExecuted.Register(() => log.Add("moved"));
		run.GameEventsRelay.OnTurnExecuted.Register(() => log.Add("turn"));
		// Queued before any command; the expected log places it after the monsters' answer and
		// before the turn event.
		stack.ExecuteAfterThisTurn(() => log.Add("after"));

		// The callback reports an accounted power of 2 even though the hit has power 5; BoardTests
		// shows the snail at (3,3) has a max life of 2.
		stack.AddCommand(factory.CreateHitCommand(null, new PiecePosition(3, 3), HitInfo.DefaultVikingHit(5), -1, new ActionEventCapsule<IHitResult>(r => log.Add("hit " + r.AccountedHitPower))));
		stack.AddCommand(factory.CreateHitCommand(null, new PiecePosition(3, 1), HitInfo.DefaultVikingHit(5), -1));
		// Both monster commands use the snail at (3,1) as source and 7 as last argument; only the
		// first is accepted.
		Assert.True(stack.AddCommand(factory.CreateHitCommand(At(run, 3, 1), shooter.Position, HitInfo.DefaultMonsterHit(1), 7)));
		Assert.False(stack.AddCommand(factory.CreateHitCommand(At(run, 3, 1), sneaky.Position, HitInfo.DefaultMonsterHit(1), 7)));
		// The two null-source hits take the first two target slots, so the refused command added
		// no target.
		Assert.Equal(new[] { shooter }, stack.NextCommandsTargets.Skip(2));
		Run("wait 1\n");

		// The snail at (3,1) is destroyed by the second viking hit before its own command runs, so
		// the shooter keeps full life. The sneaky viking's lost point comes from the placed
		// snail's answer.
		Assert.Equal(new[] { "hit 2", "moved", "answer", "after", "turn" }, log);
		Assert.False(stack.Working);
		Assert.Equal(shooter.Life.MaxLife, shooter.Life.CurrentLife);
		Assert.Equal(sneaky.Life.MaxLife - 1, sneaky.Life.CurrentLife);
	}

	[Fact]
	public void AVikingAtZeroLifeFaintsAndTheLastOneDestroysTheParty()
	{
		var run = Play("Level1");
		var log = new List<string>();
		run.Board.Events.BeforeHeroCleared.Register(p => log.Add("fainted " + p.Position));
		run.OnPartyDestruction.Register(() => log.Add("party"));
		// Backspace hits every viking; they faint from top row to bottom, and party destruction
		// fires only after the last one.
		Cheat("key Backspace\nwait 1\n");
		Assert.Equal(new[] { "fainted (0,3)", "fainted (0,2)", "fainted (0,1)", "party" }, log);
		Assert.Equal(0, run.Board.Stats.VikingsCount);
		Assert.Contains("  EMPTY (0,2)\n", Run("look\n"));
	}

	[Fact]
	public void AVikingThatFaintedInAPartIsNotOnTheNextPartsBoardUntilALevelStartsAgain()
	{
		var run = Play("Level2");
		// A monster hit of int.MaxValue makes sure the tank at (0,3) faints whatever its life is.
		run.Board.GameStack.AddCommand(run.Board.CommandFactory.CreateHitCommand(null, new PiecePosition(0, 3), HitInfo.DefaultMonsterHit(int.MaxValue), -1));
		Run("wait 1\n");
		// Space moves the level to its next part, stage 1.
		Cheat("key Space\nwait 0.1\n");
		Assert.Equal(1, run.Level.Stage);
		Assert.True(At(run, 0, 3).IsEmpty);
		Assert.Equal(2, run.Board.Stats.VikingsCount);

		// Loading Main again restarts the level at stage 0 with its first part, and a fresh Play
		// puts all three vikings back.
		LoadingScreenManager.LoadScene("Main");
		Run("wait 2\n");
		Assert.Equal(0, run.Level.Stage);
		Assert.Contains("  MUTANT_SNAIL (4,3)\n", Run("look\n"));
		Assert.Equal(3, Play("Level2").Board.Stats.VikingsCount);
	}

	[Fact]
	public void TheFirstWishForACellWinsATouchedVikingsSkillTakesEnergyAndAWalkGoesPastVikings()
	{
		var run = Play("Level1");
		var tank = At(run, 0, 3);
		var sneaky = (LogicVikingPiece)At(run, 0, 2);
		var shooter = At(run, 0, 1);
		var moved = new List<PiecePosition>();
		// Tank and shooter both ask for (1,2); only one move is reported and the shooter stays at
		// (0,1), so the first registered wish wins.
		run.Board.MovementManager.RegisterMovementInterest(tank, new PiecePosition(1, 2), moved.Add);
		run.Board.MovementManager.RegisterMovementInterest(shooter, new PiecePosition(1, 2), moved.Add);
		Run("wait 1\n");
		Assert.Equal(new[] { new PiecePosition(1, 2) }, moved);
		Assert.Equal(new PiecePosition(0, 1), shooter.Position);

		// A press and release on the sneaky viking's cell (0,2), y 360 = 216 + 72·2, enters cast
		// mode instead of starting a walk.
		Assert.Contains("CastMouseOver(Clone)", Run("mouse 352 360 down\nmouse 352 360 up\nlook\n"));
		Assert.True(run.IsInCastMode);
		// 424 is column 1. Touching (1,2) casts the skill, ends cast mode and costs exactly one
		// energy.
		Run("mouse 424 360 down\nmouse 424 360 up\nwait 1\n");
		Assert.False(run.IsInCastMode);
		Assert.Equal(new PiecePosition(1, 2), sneaky.Position);
		Assert.Equal(sneaky.Energy.Maximum - 1, sneaky.Energy.Current);

		// 928 = 352 + 72·8, so the drag runs from (0,2) toward (8,2). The tank ends at (4,2) and
		// the sneaky viking at (0,2), with (5,2) still empty.
		Run("mouse 352 360 down\nmouse 928 360 move\nmouse 928 360 up\nwait 1\n");
		Assert.Equal(new PiecePosition(4, 2), tank.Position);
		Assert.Equal(new PiecePosition(0, 2), sneaky.Position);
		Assert.True(At(run, 5, 2).IsEmpty);
	}

	[Fact]
	public void AGoldBushLeavesItsGoldToTheParty()
	{
		var run = Play("Level5");
		var gold = PartyManager.Party.Economy.Gold;
		// The viking at (0,3) hits the gold bush at (6,4) with power 1; the party gains 11 gold
		// once it is gone.
		run.Board.GameStack.AddCommand(run.Board.CommandFactory.CreateHitCommand(At(run, 0, 3), new PiecePosition(6, 4), HitInfo.DefaultVikingHit(1), -1));
		Run("wait 1\n");
		Assert.True(At(run, 6, 4).IsEmpty);
		Assert.Equal(gold + 11, PartyManager.Party.Economy.Gold);
	}
}
