/*
 * Drives quests through the menu and levels: the main quest unlocked by Level1's reward, the daily
 * quest, and how quest progress is reverted, saved, reloaded and cleared. The input scripts below
 * play, kill and leave. A quest completed during a run is announced, and its reward given, only
 * when the map is next opened.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class QuestTests : GameTest
{
	/// <summary>
	/// Quits the run with Escape, confirms, waits for the menu and opens the map again.
	/// </summary>
	const string Leave = "key Escape\nclick Confirm\nwait 5\nclick PlayButton\nwait 2\n";
	const string PlayLevel1 = "click Level1\nclick PlayButton\nwait 4\n";
	// The tank walks along its row and kills the snail at (3,3).
	const string TankKills = "mouse 352 432 down\nmouse 712 432 move\nmouse 712 432 up\nwait 3\n";

	// The quests as a new process finds them: loaded again from the resources and the save folder.
	static void NewStart()
	{
		QuestSystem.ReloadResources();
		QuestSystem.Revert();
	}

	static IQuest Main { get { return QuestSystem.MainQuests.Current; } }

	static ulong Gold { get { return PartyManager.Party.Economy.Gold; } }

	// Level1's reward unlocks the first main quest.
	static void UnlockHunter()
	{
		((IReward)Resources.Load<LevelInstance>("Levels/Level1").Rewards.Select(r => r.Build()).OfType<QuestReward>().Single()).Give();
	}

	[Fact]
	public void TheUnlockedMainQuestCountsItsRunsAndOnTheMapGivesItsRewardsAndTheNextQuestsOnce()
	{
		UnlockHunter();
		Map();
		var hunter = Main;
		Assert.Equal("DefeatMonstersQuestLogic", hunter.CodeName);
		// The kill makes progress 1, and the Return cheat completes the quest with no message box
		// during the run.
		Run(PlayLevel1 + TankKills);
		Assert.Equal(1, hunter.Progress);
		Cheat("key Return\nwait 3\n");
		Assert.True(hunter.IsCompleted);
		Assert.Null(GameObject.Find("MessageBox(Clone)"));

		var gold = Gold;
		LoadingScreenManager.LoadScene("Menu");
		// Opening the map after the menu shows the completion box, gives 100 gold and moves on to
		// the next main and side quests.
		Assert.Contains("MessageBox(Clone)\n  Background\n  Title: Main quest complete\n    Yellow\n  Message: Defeat 3 monsters\n", Run("wait 5\nclick PlayButton\nwait 2\nlook\n"));
		Assert.Equal(gold + 100, Gold);
		Assert.Equal("CompleteLevelQuestLogic", Main.CodeName);
		Assert.Equal("OpenChestsQuestLogic", QuestSystem.SideQuests.Current.CodeName);

		// Playing and leaving again shows no box and gives no more gold.
		Run("click Ok\nwait 1\n" + PlayLevel1 + Leave);
		Assert.Null(GameObject.Find("MessageBox(Clone)"));
		Assert.Equal(gold + 100, Gold);
		Assert.Equal("CompleteLevelQuestLogic", Main.CodeName);
	}

	[Fact]
	public void TheDailyQuestCompletesWhenAVikingOfThePoolOrOneHiredLaterReachesItsLevel()
	{
		Map();
		var daily = QuestSystem.DailyQuests.Current;
		var target = daily.Total;
		var xp = PartyBalance.Instance.LevelXp;
		var party = PartyManager.Party;
		// Progress follows the viking's level: XP from LevelXp at index target - 2 gives progress
		// target - 1. For a target of 5 that means LevelXp[3] and progress 4.
		party.Pool[0].GainXP((uint)xp[target - 2], null, false);
		Assert.Equal(target - 1, daily.Progress);
		Assert.False(daily.IsCompleted);

		// A viking hired after the quest began also counts, and completion leaves no current daily
		// quest.
		party.BuyViking(party.Pool[0]);
		party.Pool.Last().GainXP((uint)xp[target - 1], null, false);
		Assert.Equal(target, daily.Progress);
		Assert.Contains("  Title: Daily quest complete\n    Red\n  Message: Bring a viking to level " + target + "\n", Run("wait 0.1\nlook\n"));
		Assert.Null(QuestSystem.DailyQuests.Current);
	}

	[Fact]
	public void ALeftRunIsRevertedAndANewStartFindsTheSavedProgressUntilItIsCleared()
	{
		UnlockHunter();
		Map();
		Run(PlayLevel1 + TankKills);
		Assert.Equal(1, Main.Progress);
		// Leaving the run reverts its progress to 0.
		Run(Leave);
		Assert.Equal(0, Main.Progress);
		var daily = QuestSystem.DailyQuests.Current.Total;

		Run(PlayLevel1 + TankKills);
		Cheat("key Backspace\nwait 3\n");
		Run("wait 5\n");
		// After the second run, a reset, reload and restart find the saved progress of 1 and the
		// same daily goal.
		Headless.Reset();
		Reloaded();
		NewStart();
		Program.Start();
		Assert.Equal(1, Main.Progress);
		Assert.Equal(daily, QuestSystem.DailyQuests.Current.Total);

		QuestSystem.ClearProgress();
		Assert.Null(Main);
		Assert.Null(QuestSystem.DailyQuests.Current);

		// A saved quest whose definition is gone is not started.
		PersistencyAdapter.Current.Save(QuestSystem.MAIN_QUEST_DATA_PATH + "current", new QuestCapsule(new GameObject("Gone").AddComponent<QuestDefinition>()));
		// Console.Error is redirected so that the message logged for the orphaned saved quest can
		// be checked; it is restored before the assertions.
		var stderr = Console.Error;
		var errors = new StringWriter();
		Console.SetError(errors);
		NewStart();
		var main = Main;
		Console.SetError(stderr);
		Assert.Contains("Quest saved is invalid = Main Gone", errors.ToString());
		Assert.Null(main);
	}
}
