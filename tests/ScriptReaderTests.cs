/*
 * Parses level scripts into stages, layouts, death levels, cutscene slides and events. Balance
 * scripts are read into weighted piece draws.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Xunit;
using EType = PieceUtils.EType;

public class ScriptReaderTests : GameTest
{
	/// <summary>
	/// Layout rows are read top-down, so the first row is y 4: the spider is (0,4) and the unknown
	/// name at (4,2) reads as EMPTY. The short fifth row still gives 45 cells, and "*" ends each
	/// stage.
	/// </summary>
	const string Script = @"# two levels
+deathlevel
open
2
1.5 INTRO_1 Cutscenes/intro1
2 INTRO_2 Cutscenes/intro2
spider - - - - - - - -
- - - - - - - - -
- - - - unknown - - - -
- - - - - - - - -
- - - -
1 2 0
ACTION
COND_A
COND_B
*
- - - - - - - - tank

- - - - - - - - -
- - - - - - - - -
- - - - - - - - -
- - - - - - - - -
*
";

	[Fact]
	public void LevelScriptGivesLayoutsDeathLevelsEventsAndCutscenes()
	{
		var reader = new LevelScriptReader(Script);

		Assert.Equal(2, reader.StageCount);
		var first = reader.LevelLayouts[0];
		Assert.Equal(45, first.Count);
		Assert.Equal(EType.SPIDER, first[new PiecePosition(0, 4)]);
		Assert.Equal(EType.EMPTY, first[new PiecePosition(4, 2)]);
		Assert.Equal(EType.TANK, reader.LevelLayouts[1][new PiecePosition(8, 4)]);
		Assert.Equal(new List<int> { 0 }, reader.DeathLevels);

		var slides = reader.OpeningCutscenes[0];
		Assert.Equal(2, slides.Count);

		var events = reader.LevelEvents[0];
		Assert.Single(events);
		Assert.Equal(new[] { "ACTION" }, events[0].Actions);

		// fr-FR uses a comma as decimal separator, so the 1.5 slide time must still parse under it
		// to give two slides; the culture is restored in finally.
		var culture = CultureInfo.CurrentCulture;
		CultureInfo.CurrentCulture = new CultureInfo("fr-FR");
		try
		{
			Assert.Equal(2, new LevelScriptReader(Script).OpeningCutscenes[0].Count);
		}
		finally
		{
			CultureInfo.CurrentCulture = culture;
		}
	}

	[Fact]
	public void SingleTypeBalanceAndUnknownNames()
	{
		// Leading spaces and trailing words are ignored, so one name gives one entry; an unknown
		// name maps to SlotBalanceCapsule.NULL.
		var single = BalanceScriptReader.Read("  spider extra");
		Assert.Equal(1, single.Count);
		Assert.Equal(EType.SPIDER, single[0].Piece);
		Assert.Same(SlotBalanceCapsule.NULL, BalanceScriptReader.ReadUnique("NOT_A_PIECE"));
	}

	[Fact]
	public void WeightedBalanceDrawsByItsWeights()
	{
		// The repeated MUTANT_SNAIL keeps its first weight, 3, the bar form is accepted and the
		// empty brackets add nothing, leaving 2 entries.
		var balance = BalanceScriptReader.Read("{ [MUTANT_SNAIL,3] [SPIDER|1] [MUTANT_SNAIL,9] [] }");
		Assert.Equal(2, balance.Count);
		Assert.Equal(3f, balance.Weight(EType.MUTANT_SNAIL));
		Assert.Equal(1f, balance.Weight(EType.SPIDER));

		var none = new HashSet<EType>();
		// With weights 3 and 1 about three quarters of 4000 draws, near 3000, should be snails.
		int snails = Enumerable.Range(0, 4000).Count(_ => balance.Random(none) == EType.MUTANT_SNAIL);
		Assert.InRange(snails, 2800, 3200);

		// Excluding the snail leaves only the spider to draw.
		var capped = new HashSet<EType> { EType.MUTANT_SNAIL };
		Assert.All(Enumerable.Range(0, 50), _ => Assert.Equal(EType.SPIDER, balance.Random(capped)));
	}
}
