using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class BoardRulesTests : GameTest
{
	static ILogicBoard Play(string level = "Level5")
	{
		Program.Start();
		LevelManager.Choose(null, Resources.Load<LevelInstance>("Levels/" + level));
		LoadingScreenManager.LoadScene("Main");
		Run("wait 2\n");
		return Guaranteed<CBoard>.Instance.CurrentMatch.Board;
	}

	static IPiece At(ILogicBoard board, int x, int y)
	{
		return board.GetPiece(new PiecePosition(x, y));
	}

	[Fact]
	public void ALeverOpensTheDoorsOfItsIdAndAHitOpensAChest()
	{
		var board = Play();
		var run = Guaranteed<CBoard>.Instance.CurrentMatch;
		var opened = new List<IPiece>();
		run.GameEventsRelay.OnChestOpen.Register(opened.Add);
		var viking = (LogicVikingPiece)At(board, 0, 2);

		var shown = Run("mouse 352 360 down\nmouse 568 360 move\nmouse 568 360 up\nwait 3\nlook\n");
		Assert.Equal(new PiecePosition(1, 2), viking.Position);
		Assert.True(At(board, 2, 2).IsEmpty && At(board, 5, 2).IsEmpty);
		Assert.DoesNotContain("DOOR0", shown);

		var chest = At(board, 8, 4);
		var gold = PartyManager.Party.Economy.Gold;
		board.GameStack.AddCommand(board.CommandFactory.CreateHitCommand(viking, chest.Position, HitInfo.DefaultVikingHit(1), -1));
		viking.Life.TakeDamage(2);
		board.GameStack.AddCommand(board.CommandFactory.CreateHitCommand(viking, new PiecePosition(8, 2), HitInfo.DefaultVikingHit(1), -1));
		shown = Run("wait 3\nlook\n");
		Assert.Equal(new[] { PieceUtils.EType.CHEST1, PieceUtils.EType.CHEST_HEALTH }, opened.Select(PieceUtils.ToEnum));
		Assert.True(At(board, 8, 4).IsEmpty && At(board, 8, 2).IsEmpty);
		Assert.DoesNotContain("CHEST1", shown);
		Assert.Equal(gold + 10, PartyManager.Party.Economy.Gold);
		Assert.Equal(viking.Life.MaxLife, viking.Life.CurrentLife);
	}

	[Fact]
	public void StatusesAndDurationsLastTheirTime()
	{
		var board = Play();
		var viking = (LogicVikingPiece)At(board, 0, 2);
		var power = viking.CurrentAttackPower;
		var life = viking.Life.CurrentLife;
		var moves = board.Duration.PlayerMoves(1);
		ItemFactory.TimeMachineSlow.Use(board);
		ItemFactory.Salt.Use(board, viking.Position);
		ItemFactory.VibroAxe.Use(board, viking.Position);
		ItemFactory.Armor.Use(board, viking.Position);
		Assert.Equal((power + 1) * 2, viking.CurrentAttackPower);

		board.MovementManager.RegisterVikingWalkDesire(viking, new PiecePosition(8, 2), 1);
		Run("wait 3\n");
		Assert.Equal(power + 1, viking.CurrentAttackPower);
		Assert.Equal(1, moves.Count);
		ItemFactory.TimeMachineFoward.Use(board);
		Assert.True(moves.IsExpired);

		var trap = At(board, 5, 3);
		board.GameStack.AddCommand(board.CommandFactory.CreateHitCommand(trap, viking.Position, HitInfo.DefaultMonsterHit(1), -1));
		board.GameStack.AddCommand(board.CommandFactory.CreateHitCommand(trap, viking.Position, HitInfo.DefaultMonsterHit(1), -1));
		Run("wait 3\n");
		Assert.Equal(life - 1, viking.Life.CurrentLife);
		Assert.Equal(1, viking.Status.Count);
		Assert.IsType<LogicPiece.VibroAxeStatus>(viking.Status[0].Status);
		Assert.False(trap.AddStatus(new ItemFactory.IceRifleItem.FrozenStatus(), DurationFactory.Forever));

		board = Play("Level1");
		var frozen = (LogicVikingPiece)At(board, 0, 3);
		var hit = (LogicVikingPiece)At(board, 0, 1);
		ItemFactory.IceRifle.Use(board, new PiecePosition(3, 3));
		board.SwapPieces(frozen, At(board, 2, 3));
		board.SwapPieces(hit, At(board, 2, 1));
		board.MovementManager.RegisterVikingWalkDesire((LogicVikingPiece)At(board, 0, 2), new PiecePosition(1, 2), 1);
		Run("wait 3\n");
		Assert.Equal(frozen.Life.MaxLife, frozen.Life.CurrentLife);
		Assert.True(hit.Life.CurrentLife < hit.Life.MaxLife);
	}

	[Fact]
	public void ASpikeTrapHurtsTheVikingThatStepsOnIt()
	{
		var board = Play();
		var viking = (LogicVikingPiece)At(board, 0, 2);
		var life = viking.Life.CurrentLife;

		Run("mouse 352 360 down\nmouse 568 360 move\nmouse 568 360 up\nwait 3\nmouse 424 360 down\nmouse 640 360 move\nmouse 640 360 up\nwait 3\n");
		Assert.Equal(new PiecePosition(4, 2), viking.Position);
		Assert.Equal(life - 1, viking.Life.CurrentLife);
	}
}
