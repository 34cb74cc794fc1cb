/*
 * Checks how a chosen level is built and shown: one view per logic piece at its cell, the view
 * class picked per piece class, and level parts advancing and returning. It also covers the Escape
 * quit dialog and that cheat keys act only when on. ViewAt maps a cell to its view, and Types
 * takes a snapshot of a board's layout so it can be compared later.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class BoardTests : GameTest
{
	static PieceView ViewAt(int x, int y)
	{
		// Single throws unless exactly one PieceView under the Board object sits at that cell.
		return GameObject.Find("Board").GetComponentsInChildren<PieceView>().Single(v => v.LogicPiece.Position == new PiecePosition(x, y));
	}

	static Dictionary<PiecePosition, PieceUtils.EType> Types(ILogicBoard board)
	{
		// Keyed by position, so two snapshots compare cell by cell.
		return board.ToDictionary(p => p.Position, p => PieceUtils.ToEnum(p));
	}

	[Fact]
	public void TheChosenLevelIsBuiltWithAViewOnEachCell()
	{
		Play("Level1");
		var board = Guaranteed<CBoard>.Instance;

		var shown = Run("look\n");
		Assert.True(board.IsInGame);
		Assert.Contains("  MUTANT_SNAIL (3,3)", shown);
		Assert.Contains("  MUTANT_SNAIL (3,1)", shown);
		var pieces = board.CurrentMatch.Board.ToList();
		Assert.Equal(45, pieces.Count);
		Assert.Equal(45, GameObject.Find("Board").GetComponentsInChildren<PieceView>().Length);
		// Each logic piece, empty cells included, has exactly one view, holding that same piece
		// and placed at its cell's world position.
		foreach (var piece in pieces)
		{
			var view = ViewAt(piece.Position.X, piece.Position.Y);
			Assert.Same(piece, view.LogicPiece);
			Assert.Equal(board.GetCellPosition(piece.Position), view.transform.position);
		}
		Assert.Equal(2, board.CurrentMatch.Board.GetPiece(new PiecePosition(3, 3)).Life.MaxLife);
		Assert.True(board.CurrentMatch.Board.GetPiece(new PiecePosition(0, 3)).IsViking);
		Assert.Equal("Vikings", IntroloopPlayer.Instance.GetComponent<AudioSource>().clip.name);
	}

	[Fact]
	public void EachPieceGetsTheViewOfItsClassOrOfTheNearestClassItDerivesFrom()
	{
		Play("Level5");
		// (1,3) gives a CEmptyPiece, while (0,4) and (3,4) get the general and trap views,
		// following the class each piece derives from.
		Assert.IsType<CVikingPieceView>(ViewAt(0, 3));
		Assert.IsType<CEmptyPiece>(ViewAt(1, 3));
		Assert.IsType<LogicPieceView>(ViewAt(0, 4));
		Assert.IsType<TrapView>(ViewAt(3, 4));
		Assert.Equal(0, ((LogicDoorPiece)ViewAt(5, 2).LogicPiece).Id);
		Assert.Equal(PieceUtils.EType.STONE_TRAP_WEST, PieceUtils.ToEnum(ViewAt(5, 3).LogicPiece));

		Play("Level3");
		var vip = ViewAt(7, 2);
		Assert.IsType<MonsterView>(vip);
		Assert.Equal(0, vip.LogicPiece.Components.Get<VipMonster>().ID);
		Assert.Equal(5, vip.LogicPiece.Life.MaxLife);
		Assert.Equal("TEMPLE_SNAIL_ARMORED (7,2)", vip.name);
	}

	[Fact]
	public void StagesMoveToTheNextPartAndReturningReusesTheFirstRoll()
	{
		var log = new List<string>();
		// Registered before Play because the begin events already fire inside it; the log holds
		// three entries before the first Clear.
		CBoard.EventBroadcaster.BeginEvent.Register(() => log.Add("Begin"));
		CBoard.EventBroadcaster.NewBegin.Register(() => log.Add("NewBegin"));
		CBoard.EventBroadcaster.AfterBegin.Register(() => log.Add("AfterBegin"));
		CBoard.EventBroadcaster.NewEnd.Register(() => log.Add("NewEnd"));
		CBoard.EventBroadcaster.EndEvent.Register(() => log.Add("End"));
		CBoard.EventBroadcaster.BeforeVikingFinish.Register(p => log.Add("Finish " + p.Position));
		var run = Play("Level2");
		run.Level.Events.OnPartCleared.Register((part, i) => log.Add("Cleared " + i));
		run.Level.Events.OnPartChanged.Register((part, i) => log.Add("Changed " + i));
		var first = Types(run.Board);
		Assert.Equal(new[] { "NewBegin", "AfterBegin", "Begin" }, log);

		log.Clear();
		// NextStage finishes every viking from top to bottom, ends and clears part 0, changes to
		// part 1 and begins again. It does not fire Begin.
		run.NextStage();
		Assert.Equal(new[] { "Finish (0,3)", "Finish (0,2)", "Finish (0,1)", "NewEnd", "Cleared 0", "Changed 1", "NewBegin", "AfterBegin" }, log);
		var shown = Run("wait 0.1\nlook\n");
		Assert.Contains("SPIDER (4,4)", shown);
		Assert.DoesNotContain("MUTANT_SNAIL (4,3)", shown);

		log.Clear();
		// ToList copies the monsters first, so DestroyPiece does not change the sequence being
		// enumerated.
		foreach (var monster in run.Board.Where(p => p.IsMonster).ToList())
		{
			run.Board.DestroyPiece(monster);
		}
		// Removing the last monster of part 1 clears it, and the stage moves on to 2.
		Assert.Contains("Cleared 1", log);
		Assert.Equal(2, run.Level.Stage);

		run.Level.Stage = 0;
		// Rebuilding each cell with stage 0 gives the same types as the first snapshot, so
		// returning to a part reuses its first roll.
		Assert.Equal(first, run.Board.ToDictionary(p => p.Position, p => PieceUtils.ToEnum(run.Level.CreatePiece(p.Position, run.Board))));
	}

	[Fact]
	public void EscapeAsksBeforeLeavingAndCheatKeysWorkOnlyWhenOn()
	{
		var run = Play("Level1");
		var ended = 0;
		CBoard.EventBroadcaster.EndEvent.Register(() => ended++);

		// A plain Space does nothing; only Cheat with the same key moves to stage 1.
		Run("key Space\n");
		Assert.Equal(0, run.Level.Stage);
		Cheat("key Space\n");
		Assert.Equal(1, run.Level.Stage);

		// A second Escape while the dialog is open does not open another one.
		Assert.Contains("Title: Quit level", Run("key Escape\nkey Escape\nlook\n"));
		Assert.Single(Headless.Roots, r => r.name == "QuitLevelMessageBox(Clone)");
		Run("click Cancel\nwait 0.5\nkey Escape\n");
		Assert.Single(Headless.Roots, r => r.name == "QuitLevelMessageBox(Clone)");

		// Confirming ends the game once and leaves the menu background without a Board.
		Run("click Confirm\nwait 2\n");
		Assert.False(Guaranteed<CBoard>.Instance.IsInGame);
		Assert.Equal(1, ended);
		Assert.NotNull(GameObject.Find("Background"));
		Assert.Null(GameObject.Find("Board"));
	}
}
