/*
 * Static hub that owns the three quest managers and fans each lifecycle call out to them in main,
 * side, daily order. The main and side managers are list managers built from resource and data
 * paths, while the daily manager is built from a prefix. Run registration, unregistration and
 * Update first call QuestUpdater.Request. Saving, reverting and clearing progress touch all three
 * managers, while resource loading touches only main and side.
 */
using UnityEngine;

public class QuestSystem
{
	public const string MAIN_QUEST_PREFIX = "MAIN_QUEST";
	public const string SIDE_QUEST_PREFIX = "SIDE_QUEST";
	public const string DAILY_QUEST_PREFIX = "DAILY_QUEST";

	public const string QUEST_RESOURCE_PATH = "Data/Quests/";
	public const string MAIN_QUEST_RESOURCE_PATH = "Data/Quests/Main/";
	public const string SIDE_QUEST_RESOURCE_PATH = "Data/Quests/Side/";
	public const string DAILY_QUEST_RESOURCE_PATH = "Data/Quests/Daily/";

	public static string QUEST_DATA_PATH = "Quests/";
	/// <summary>
	/// Static initializers run in textual order, so these paths and the manager fields below rely
	/// on QUEST_DATA_PATH being declared first. Moving the manager fields above the data paths
	/// would hand them null paths.
	/// </summary>
	public static string MAIN_QUEST_DATA_PATH = QUEST_DATA_PATH +"Main/";
	public static string SIDE_QUEST_DATA_PATH = QUEST_DATA_PATH + "Side/";
	public static string DAILY_QUEST_DATA_PATH = QUEST_DATA_PATH + "Daily/";

	static QuestListManager _mainQuests = new QuestListManager(MAIN_QUEST_RESOURCE_PATH, MAIN_QUEST_DATA_PATH, MAIN_QUEST_PREFIX, EPopupTitleColor.Yellow);
	static QuestListManager _sideQuests = new QuestListManager(SIDE_QUEST_RESOURCE_PATH, SIDE_QUEST_DATA_PATH, SIDE_QUEST_PREFIX, EPopupTitleColor.StrongBlue);
	static DailyQuestManager _dailyQuests = new DailyQuestManager(DAILY_QUEST_PREFIX, EPopupTitleColor.Red);

	public static QuestListManager MainQuests { get { return _mainQuests; } }
	public static QuestListManager SideQuests { get { return _sideQuests; } }
	public static DailyQuestManager DailyQuests { get { return _dailyQuests; } }

	public static bool HasActiveQuest
	{
		get
		{
			// True when any of the three managers has a current quest.
			return _mainQuests.Current != null || _sideQuests.Current != null || _dailyQuests.Current != null;
		}
	}

	public static void RegisterRun(IRun run)
	{
		QuestUpdater.Request();
		_mainQuests.RegisterRun(run);
		_sideQuests.RegisterRun(run);
		_dailyQuests.RegisterRun(run);
	}

	public static void UnregisterRun(IRun run)
	{
		QuestUpdater.Request();
		_mainQuests.UnregisterRun(run);
		_sideQuests.UnregisterRun(run);
		_dailyQuests.UnregisterRun(run);
	}

	public static void Update()
	{
		QuestUpdater.Request();
		_mainQuests.Update();
		_sideQuests.Update();
		_dailyQuests.Update();
	}

	public static void SaveState()
	{
		_mainQuests.Save();
		_sideQuests.Save();
		_dailyQuests.Save();
	}

	public static void Revert()
	{
		_mainQuests.Revert();
		_sideQuests.Revert();
		_dailyQuests.Revert();
	}

	public static void ClearProgress()
	{
		_mainQuests.ClearProgress();
		_sideQuests.ClearProgress();
		_dailyQuests.ClearProgress();
	}

	/// <summary>
	/// This function is there for designer, do not use it in production mode!!!
	/// </summary>
	public static void ReloadResources()
	{
		_mainQuests.LoadResources();
		_sideQuests.LoadResources();
	}

	/// <summary>
	/// Forces a resource load for main and side only; the daily manager was built without resource
	/// paths.
	/// </summary>
	public static void ForceResourceLoad()
	{
		_mainQuests.ForceLoadResources();
		_sideQuests.ForceLoadResources();
	}
}
