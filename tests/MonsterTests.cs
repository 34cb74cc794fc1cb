/*
 * Plays levels headlessly and checks how monster pieces answer the vikings' turn: the order of
 * their events, the damage they deal and their special moves. Extra monsters are placed with Put
 * and board pieces fetched with At. Each piece's hooks append to a log list so that event order
 * can be compared. Turns are passed with Turn, or with mouse drags whose screen points follow the
 * cell formula above.
 */
using System.Collections.Generic;
using Xunit;

// Cell (x, y) of the board is at screen point (352 + 72x, 216 + 72y).
public class MonsterTests : GameTest
{
	/// <summary>
	/// Returning the same piece lets callers keep a typed reference to what they placed.
	/// </summary>
	static T Put<T>(CRun run, T piece) where T : IPiece
	{
		run.Board.SetPiece(piece);
		return piece;
	}

	// A turn in which the vikings do nothing: the monsters answer.
	static void Turn(CRun run)
	{
		run.Board.GameStack.AddCommand(new CCommand(null, -1));
		// The one-second wait gives the monsters' answers time to play out before the next
		// assertion.
		Run("wait 1\n");
	}

	[Fact]
	public void AfterAVikingsMoveTheMonsterNextToItAnswers()
	{
		var run = Play("Level1");
		var sneaky = At(run, 0, 2);
		var fat = Put(run, new LogicFatSnailPiece(new PiecePosition(3, 2), run.Board));
		var log = new List<string>();
		fat.OnAttack.Register(() => log.Add("answer"));
		run.GameEventsRelay.OnMovementExecuted.Register(() => log.Add("moved"));

		// The drag runs from (352,360), cell (0,2), to (568,360), cell (3,2), where the fat snail
		// sits. Sneaky stops at (2,2) beside it, the move is logged before the answer, the snail
		// is left at 3 life and Sneaky loses 2.
		var shown = Run("mouse 352 360 down\nmouse 568 360 move\nmouse 568 360 up\nwait 1\nlook\n");
		Assert.Equal(new[] { "moved", "answer" }, log);
		Assert.Contains("  SNEAKY (2,2)\n", shown);
		Assert.Equal(3, fat.Life.CurrentLife);
		Assert.Equal(sneaky.Life.MaxLife - 2, sneaky.Life.CurrentLife);
	}

	[Fact]
	public void ShootersAndTrapsFireAtTheFirstPieceOnTheirLineOnlyWhenItIsAVikingInRange()
	{
		var run = Play("Level5");
		var viking = At(run, 0, 3);
		var stone = (LogicArrowTrapPiece)At(run, 5, 3);
		var log = new List<string>();
		stone.OnWestAttack.Register(() => log.Add("stone"));
		Turn(run);
		Assert.Empty(log);

		// The drag moves the viking from cell (0,3) to (1,3). On the idle turn before it, the trap
		// at (5,3) did not fire; after the move it fires west once and the viking loses 1.
		Run("mouse 352 432 down\nmouse 424 432 move\nmouse 424 432 up\nwait 1\n");
		Assert.Equal(new[] { "stone" }, log);
		Assert.Equal(viking.Life.MaxLife - 1, viking.Life.CurrentLife);

		// The vulcan at (3,3) now stands between the trap and the viking, so the trap's first
		// piece westward is no viking and it will not react, while the vulcan will until the ice
		// rifle is used on it.
		var vulcan = Put(run, new LogicVulcanPiece(new PiecePosition(3, 3), run.Board));
		Assert.True(vulcan.WillReact(null));
		Assert.False(stone.WillReact(null));
		ItemFactory.IceRifleItem.Instance.UseOn(vulcan, run.Board);
		Assert.False(vulcan.WillReact(null));
	}

	[Fact]
	public void MoonSnailsDrainWhatTheirHitTakesLavaSnailsHitTheNearestVikingAndRoguesTheWeakest()
	{
		var run = Play("Level1");
		var tank = At(run, 0, 3);
		var sneaky = At(run, 0, 2);
		var shooter = At(run, 0, 1);
		var moon = Put(run, new LogicMoonSnailPiece(new PiecePosition(1, 2), run.Board));
		var lava = Put(run, new LogicLavaSnailPiece(new PiecePosition(8, 0), run.Board));
		var rogue = Put(run, new LogicRogueSnailPiece(new PiecePosition(8, 4), run.Board));
		var log = new List<string>();
		moon.OnDrainLeft.Register(() => log.Add("drain"));
		moon.OnMissDrainLeft.Register(() => log.Add("miss"));
		lava.OnTargetHit.Register(p => log.Add("lava " + p));
		// The moon snail is hurt first so that its drain has life to restore; it ends at 2 while
		// Sneaky loses 1. The lava snail at (8,0) hits the shooter at (0,1), the nearest viking,
		// and the rogue ends next to the shooter, which that hit has left the weakest.
		moon.Life.TakeDamage(2);
		Turn(run);

		Assert.Equal(new[] { "drain", "lava (0,1)" }, log);
		Assert.Equal(2, moon.Life.CurrentLife);
		Assert.Equal(sneaky.Life.MaxLife - 1, sneaky.Life.CurrentLife);
		Assert.Equal(tank.Life.MaxLife, tank.Life.CurrentLife);
		Assert.Equal(shooter.Life.MaxLife - 2, shooter.Life.CurrentLife);
		Assert.True(rogue.Position.IsAdjacent(shooter.Position));

		log.Clear();
		// With a permanent shield on Sneaky the drain misses, the moon snail's life stays at 2,
		// and the lava snail still hits (0,1).
		sneaky.AddStatus(new LogicPiece.ShieldStatus(), DurationFactory.Forever);
		Turn(run);
		Assert.Equal(new[] { "miss", "lava (0,1)" }, log);
		Assert.Equal(2, moon.Life.CurrentLife);
	}

	[Fact]
	public void TheArmoredEvilSnailAndTheBeastTellATurnBeforeTheyAttackAndTheBeastThenEscapes()
	{
		var run = Play("Level6");
		var sneaky = At(run, 0, 2);
		var beast = (LogicBeastSnailPiece)At(run, 6, 2);
		var evil = Put(run, new LogicArmoredEvilSnailPiece(new PiecePosition(1, 3), run.Board));
		var treasure = Put(run, new LogicTreasureSnailPiece(new PiecePosition(2, 3), run.Board));
		var log = new List<string>();
		evil.TellBegin.Register(() => log.Add("evil tells"));
		evil.TellEnd.Register(() => log.Add("evil hits"));
		beast.OnTellBegin.Register(() => log.Add("beast tells"));
		beast.OnTellEnd.Register(() => log.Add("beast attacks"));
		beast.OnTargetHit.Register(p => log.Add("beast hit " + p));
		beast.OnEscape.Register(() => log.Add("escape"));
		beast.OnRealDeath.Register(() => log.Add("death"));

		// On the first idle turn both monsters only tell and nobody is hurt. On the second both
		// attack: Sneaky loses 3 and the treasure snail 2 across the two attacks, and the beast
		// escapes from (6,2) to (6,3).
		Turn(run);
		Assert.Equal(new[] { "evil tells", "beast tells" }, log);
		Assert.Equal(sneaky.Life.MaxLife, sneaky.Life.CurrentLife);
		Assert.Equal(treasure.Life.MaxLife, treasure.Life.CurrentLife);

		log.Clear();
		Turn(run);
		Assert.Equal(new[] { "evil hits", "beast attacks", "beast hit (0,2)", "escape" }, log);
		Assert.Equal(sneaky.Life.MaxLife - 3, sneaky.Life.CurrentLife);
		Assert.Equal(treasure.Life.MaxLife - 2, treasure.Life.CurrentLife);
		Assert.Same(beast, At(run, 6, 3));

		log.Clear();
		// Damage equal to the remaining life kills the beast and raises only its death event.
		beast.Life.TakeDamage(beast.Life.CurrentLife);
		Assert.Equal(new[] { "death" }, log);
	}
}
