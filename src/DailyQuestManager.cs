using System;
using UnityEngine;

/// <summary>
/// The daily quest: one generated quest a day. Update finishes it once completed (rewards and a
/// popup) and, on a new day, replaces it with a random one. It is saved under the daily data folder.
/// </summary>
public class DailyQuestManager
{
	private const string CURRENT_FILE = "current";
	private const string CURRENT_DATA_FILE = "currentData";
	private const string DATE_FILE = "date";

	private string _prefix;
	private EPopupTitleColor _color;

	private bool _loaded;
	private DateTime _date;
	private QuestCapsule _currentCapsule;
	private IQuest _current;
	private IRun _run;

	public DailyQuestManager(string prefix, EPopupTitleColor color)
	{
		_prefix = prefix;
		_color = color;
	}

	private string DataPath { get { return QuestSystem.DAILY_QUEST_DATA_PATH; } }

	public IQuest Current
	{
		get
		{
			Load();
			return _current;
		}
	}

	public void RegisterRun(IRun run)
	{
		Load();
		_run = run;
		if (_current != null)
		{
			_current.RegisterRun(run);
		}
	}

	public void UnregisterRun(IRun run)
	{
		Load();
		if (_current != null)
		{
			_current.UnregisterRun(run);
		}
		_run = null;
	}

	public void Update()
	{
		Load();
		if (_current != null && _current.IsCompleted)
		{
			var finished = _current;
			StopCurrent();
			_currentCapsule = null;
			finished.Rewards.GiveAll();
			DialogService.Message(finished.Description, _prefix, _color);
		}
		if (_date != DateTime.Today && DynamicQuest.Count > 0)
		{
			StopCurrent();
			_date = DateTime.Today;
			StartCurrent(new QuestCapsule(UnityEngine.Random.Range(0, DynamicQuest.Count)), new QuestPersistentData());
		}
	}

	public void Save()
	{
		Load();
		var persistency = PersistencyAdapter.Current;
		persistency.Save(DataPath + DATE_FILE, _date);
		if (_currentCapsule != null)
		{
			persistency.Save(DataPath + CURRENT_FILE, _currentCapsule);
			persistency.Save(DataPath + CURRENT_DATA_FILE, ((IQuestLogic)_current).Persistency);
		}
		else if (persistency.Exists(DataPath + CURRENT_FILE))
		{
			persistency.Delete(DataPath + CURRENT_FILE);
		}
	}

	public void Revert()
	{
		StopCurrent();
		_loaded = false;
		Load();
	}

	public void ClearProgress()
	{
		StopCurrent();
		PersistencyAdapter.Current.DeleteDir(DataPath, true);
		_loaded = false;
		Load();
	}

	private void Load()
	{
		if (_loaded)
		{
			return;
		}
		_loaded = true;
		var persistency = PersistencyAdapter.Current;
		_date = persistency.Load<DateTime>(DataPath + DATE_FILE);
		_current = null;
		_currentCapsule = null;
		var capsule = persistency.Load<QuestCapsule>(DataPath + CURRENT_FILE);
		if (capsule != null && capsule.IsValid)
		{
			StartCurrent(capsule, persistency.Load<QuestPersistentData>(DataPath + CURRENT_DATA_FILE));
		}
	}

	private void StartCurrent(QuestCapsule capsule, QuestPersistentData data)
	{
		_currentCapsule = capsule;
		_current = capsule.Get;
		((IQuestLogic)_current).SetPersistentData(data);
		_current.Start();
		if (_run != null)
		{
			_current.RegisterRun(_run);
		}
	}

	private void StopCurrent()
	{
		if (_current == null)
		{
			return;
		}
		if (_run != null)
		{
			_current.UnregisterRun(_run);
		}
		_current.Stop();
		_current = null;
	}
}
