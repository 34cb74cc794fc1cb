using System;

/// <summary>
/// The daily quest list: on a new day its current quest is replaced with a random generated one.
/// The day is saved with the list, under the daily data folder.
/// </summary>
public class DailyQuestManager : QuestListManager
{
	private const string DATE_FILE = "date";

	private DateTime _date;

	public DailyQuestManager(string prefix, EPopupTitleColor color)
		: base(null, QuestSystem.DAILY_QUEST_DATA_PATH, prefix, color)
	{
	}

	public override void Update()
	{
		base.Update();
		if (_date != DateTime.Today && DynamicQuest.Count > 0)
		{
			_date = DateTime.Today;
			StopCurrent();
			StartCurrent(new QuestCapsule(UnityEngine.Random.Range(0, DynamicQuest.Count)), new QuestPersistentData());
			Save();
		}
	}

	protected override void LoadFiles(IPersistencyAdapter persistency)
	{
		base.LoadFiles(persistency);
		_date = persistency.Load<DateTime>(QuestSystem.DAILY_QUEST_DATA_PATH + DATE_FILE);
	}

	protected override void SaveFiles(IPersistencyAdapter persistency)
	{
		base.SaveFiles(persistency);
		persistency.Save(QuestSystem.DAILY_QUEST_DATA_PATH + DATE_FILE, _date);
	}
}
