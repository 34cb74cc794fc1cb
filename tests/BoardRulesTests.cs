/*
 * Checks Level5 and Level1 board rules: a lever opening doors, chests, item statuses and their
 * durations, freezing, and a spike trap. Each test drives the board either through Run mouse
 * scripts or by queuing hit commands and using ItemFactory items directly. After waits it asserts
 * positions, life, gold and status lists.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;

public class BoardRulesTests : GameTest
{
	[Fact]
	public void ALeverOpensTheDoorsOfItsIdAndAHitOpensAChest()
	{
		var run = Play("Level5");
		var board = run.Board;
		var opened = new List<IPiece>();
		run.GameEventsRelay.OnChestOpen.Register(opened.Add);
		var viking = (LogicVikingPiece)At(run, 0, 2);

		// 568 = 352 + 72·3. The viking only reaches (1,2), yet cells (2,2) and (5,2) empty out and
		// no DOOR0 is left in the look output.
		var shown = Run("mouse 352 360 down\nmouse 568 360 move\nmouse 568 360 up\nwait 3\nlook\n");
		Assert.Equal(new PiecePosition(1, 2), viking.Position);
		Assert.True(At(run, 2, 2).IsEmpty && At(run, 5, 2).IsEmpty);
		Assert.DoesNotContain("DOOR0", shown);

		var chest = At(run, 8, 4);
		var gold = PartyManager.Party.Economy.Gold;
		board.GameStack.AddCommand(board.CommandFactory.CreateHitCommand(viking, chest.Position, HitInfo.DefaultVikingHit(1), -1));
		// Damage is taken between queuing the two hits, so the health chest at (8,2) has life to
		// restore; the end checks full life.
		viking.Life.TakeDamage(2);
		board.GameStack.AddCommand(board.CommandFactory.CreateHitCommand(viking, new PiecePosition(8, 2), HitInfo.DefaultVikingHit(1), -1));
		shown = Run("wait 3\nlook\n");
		// Chests are reported in the order their hit commands were queued.
		Assert.Equal(new[] { PieceUtils.EType.CHEST1, PieceUtils.EType.CHEST_HEALTH }, opened.Select(PieceUtils.ToEnum));
		Assert.True(At(run, 8, 4).IsEmpty && At(run, 8, 2).IsEmpty);
		Assert.DoesNotContain("CHEST1", shown);
		Assert.Equal(gold + 11, PartyManager.Party.Economy.Gold);
		Assert.Equal(viking.Life.MaxLife, viking.Life.CurrentLife);
	}

	[Fact]
	public void StatusesAndDurationsLastTheirTime()
	{
		var run = Play("Level5");
		var board = run.Board;
		var viking = (LogicVikingPiece)At(run, 0, 2);
		var power = viking.CurrentAttackPower;
		var life = viking.Life.CurrentLife;
		var moves = board.Duration.PlayerMoves(1);
		ItemFactory.TimeMachineSlow.Use(board);
		ItemFactory.Salt.Use(board, viking.Position);
		ItemFactory.VibroAxe.Use(board, viking.Position);
		ItemFactory.Armor.Use(board, viking.Position);
		// With these four items the attack becomes (power + 1) · 2, so 3 becomes 8.
		Assert.Equal((power + 1) * 2, viking.CurrentAttackPower);

		board.MovementManager.RegisterVikingWalkDesire(viking, new PiecePosition(8, 2), 1);
		Run("wait 3\n");
		// After the walk and waits only power + 1 is left, so one of the two bonuses has run out.
		Assert.Equal(power + 1, viking.CurrentAttackPower);
		Assert.Equal(1, moves.Count);
		ItemFactory.TimeMachineFoward.Use(board);
		// The duration counted one player move and is expired once the time machine moves time
		// forward.
		Assert.True(moves.IsExpired);

		var trap = At(run, 5, 3);
		board.GameStack.AddCommand(board.CommandFactory.CreateHitCommand(trap, viking.Position, HitInfo.DefaultMonsterHit(1), -1));
		board.GameStack.AddCommand(board.CommandFactory.CreateHitCommand(trap, viking.Position, HitInfo.DefaultMonsterHit(1), -1));
		Run("wait 3\n");
		// Two hits of power 1 from the trap cost only one life point.
		Assert.Equal(life - 1, viking.Life.CurrentLife);
		Assert.Equal(1, viking.Status.Count);
		Assert.IsType<LogicPiece.VibroAxeStatus>(viking.Status[0].Status);
		Assert.False(trap.AddStatus(new ItemFactory.IceRifleItem.FrozenStatus(), DurationFactory.Forever));

		run = Play("Level1");
		board = run.Board;
		var frozen = (LogicVikingPiece)At(run, 0, 3);
		var hit = (LogicVikingPiece)At(run, 0, 1);
		// The rifle targets (3,3). The swaps then put the frozen viking at (2,3) and the other at
		// (2,1) before the sneaky viking's walk lets the turn run.
		ItemFactory.IceRifle.Use(board, new PiecePosition(3, 3));
		board.SwapPieces(frozen, At(run, 2, 3));
		board.SwapPieces(hit, At(run, 2, 1));
		board.MovementManager.RegisterVikingWalkDesire((LogicVikingPiece)At(run, 0, 2), new PiecePosition(1, 2), 1);
		Run("wait 3\n");
		Assert.Equal(frozen.Life.MaxLife, frozen.Life.CurrentLife);
		Assert.True(hit.Life.CurrentLife < hit.Life.MaxLife);
	}

	[Fact]
	public void ASpikeTrapHurtsTheVikingThatStepsOnIt()
	{
		var run = Play("Level5");
		var viking = (LogicVikingPiece)At(run, 0, 2);
		var life = viking.Life.CurrentLife;

		// Two drags: (0,2) to (3,2), then from (1,2) (424) to (4,2) (640 = 352 + 72·4). The viking
		// ends at (4,2) and has lost one life point on the way.
		Run("mouse 352 360 down\nmouse 568 360 move\nmouse 568 360 up\nwait 3\nmouse 424 360 down\nmouse 640 360 move\nmouse 640 360 up\nwait 3\n");
		Assert.Equal(new PiecePosition(4, 2), viking.Position);
		Assert.Equal(life - 1, viking.Life.CurrentLife);
	}
}
