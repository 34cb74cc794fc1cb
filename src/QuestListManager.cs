/*
 * State loads lazily. Most entry points call Load, which reads the saved files once until Revert
 * or ClearProgress clears _loaded. The current quest is held twice, as the saved capsule and as
 * the IQuest built from it. StartCurrent and StopCurrent pair the quest's Start, Stop and run
 * registration with those fields. The registered run is remembered, so a quest started later is
 * attached to it as well.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One list of quests (main or side; DailyQuestManager builds on it). Definitions load from the
/// resource folder; the queue, the current quest with its progress and the completed quests are
/// saved under the data folder. Update finishes a completed current quest (rewards and a popup),
/// starts the next queued one and saves the list when its current quest changed.
/// </summary>
public class QuestListManager
{
	private const string QUEUE_FILE = "queue";
	private const string CURRENT_FILE = "current";
	private const string CURRENT_DATA_FILE = "currentData";
	private const string COMPLETED_FILE = "completed";

	private string _resourcePath;
	private string _dataPath;
	private string _prefix;
	private EPopupTitleColor _color;

	/// <summary>
	/// Filled by ForceLoadResources only while null; LoadResources reloads it every time.
	/// </summary>
	private List<QuestDefinition> _all;

	private bool _loaded;
	private List<QuestCapsule> _queue;
	private List<CompletedQuestCapsule> _completed;
	private QuestCapsule _currentCapsule;
	private IQuest _current;
	private IRun _run;

	public QuestListManager(string resourcePath, string dataPath, string prefix, EPopupTitleColor color)
	{
		_resourcePath = resourcePath;
		_dataPath = dataPath;
		_prefix = prefix;
		_color = color;
	}

	public List<QuestDefinition> All
	{
		get
		{
			ForceLoadResources();
			return _all;
		}
	}

	public IQuest Current
	{
		get
		{
			Load();
			return _current;
		}
	}

	public void LoadResources()
	{
		_all = new List<QuestDefinition>(Resources.LoadAll<QuestDefinition>(_resourcePath));
	}

	public void ForceLoadResources()
	{
		if (_all == null)
		{
			LoadResources();
		}
	}

	public IQuestProvider Get(string name)
	{
		return All.Find(definition => definition.name == name);
	}

	public void AddToQueue(QuestDefinition quest)
	{
		Load();
		var capsule = new QuestCapsule(quest);
		var same = EqualityComparer<QuestCapsule>.Default;
		// Duplicates are dropped. A quest already queued, current or completed is not added again,
		// and the comparison uses QuestCapsule's own equality.
		if (_queue.Contains(capsule) || same.Equals(capsule, _currentCapsule) || _completed.Exists(c => same.Equals(capsule, c.Quest)))
		{
			return;
		}
		_queue.Add(capsule);
	}

	public void RegisterRun(IRun run)
	{
		Load();
		// The run is kept even when no quest is current, so StartCurrent can register it on a
		// quest started later.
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

	public virtual void Update()
	{
		Load();
		// The capsule reference is kept to compare at the end. Save runs only if the current
		// capsule object changed, so progress on an unchanged current quest is not saved here.
		var capsule = _currentCapsule;
		if (_current != null && _current.IsCompleted)
		{
			var finished = _current;
			// StopCurrent clears _current but not _currentCapsule, so the capsule is still
			// available for the completed entry on the next line.
			StopCurrent();
			_completed.Add(new CompletedQuestCapsule(_currentCapsule));
			_currentCapsule = null;
			finished.Rewards.GiveAll();
			DialogService.Message(finished.Description, _prefix, _color);
		}
		// Invalid queued capsules are discarded without starting. The loop ends at the first valid
		// one, because StartCurrent sets _current.
		while (_current == null && _queue.Count > 0)
		{
			var next = _queue[0];
			_queue.RemoveAt(0);
			if (next.IsValid)
			{
				StartCurrent(next, new QuestPersistentData());
			}
		}
		// This is a reference comparison. For example, completing a quest with an empty queue goes
		// from a capsule to null, which triggers a save.
		if (_currentCapsule != capsule)
		{
			Save();
		}
	}

	public void Save()
	{
		Load();
		SaveFiles(PersistencyAdapter.Current);
	}

	protected virtual void SaveFiles(IPersistencyAdapter persistency)
	{
		persistency.Save(_dataPath + QUEUE_FILE, _queue);
		persistency.Save(_dataPath + COMPLETED_FILE, _completed);
		// With no current quest, only the current file is deleted and any currentData file stays;
		// LoadFiles reads that file only together with a valid current capsule.
		if (_currentCapsule != null)
		{
			persistency.Save(_dataPath + CURRENT_FILE, _currentCapsule);
			var logic = _current as IQuestLogic;
			if (logic != null)
			{
				persistency.Save(_dataPath + CURRENT_DATA_FILE, logic.Persistency);
			}
		}
		else if (persistency.Exists(_dataPath + CURRENT_FILE))
		{
			persistency.Delete(_dataPath + CURRENT_FILE);
		}
	}

	public void Revert()
	{
		// Stops the running quest, then rereads the last saved files, dropping all unsaved
		// changes.
		StopCurrent();
		_loaded = false;
		Load();
	}

	public void ClearProgress()
	{
		StopCurrent();
		// Deletes the whole data folder recursively before reloading, so Load finds no saved
		// queue, completed list or current quest.
		PersistencyAdapter.Current.DeleteDir(_dataPath, true);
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
		// Both fields are cleared here; LoadFiles sets them again only if a valid saved capsule
		// exists.
		_current = null;
		_currentCapsule = null;
		LoadFiles(PersistencyAdapter.Current);
	}

	protected virtual void LoadFiles(IPersistencyAdapter persistency)
	{
		_queue = persistency.LoadOrNew<List<QuestCapsule>>(_dataPath + QUEUE_FILE);
		_completed = persistency.LoadOrNew<List<CompletedQuestCapsule>>(_dataPath + COMPLETED_FILE);
		var capsule = persistency.Load<QuestCapsule>(_dataPath + CURRENT_FILE);
		if (capsule != null && capsule.IsValid)
		{
			StartCurrent(capsule, persistency.Load<QuestPersistentData>(_dataPath + CURRENT_DATA_FILE));
		}
	}

	protected void StartCurrent(QuestCapsule capsule, QuestPersistentData data)
	{
		_currentCapsule = capsule;
		_current = capsule.Get;
		// A quest that is not IQuestLogic starts without its saved data. Otherwise the data is
		// applied before Start, and the run is registered after it.
		var logic = _current as IQuestLogic;
		if (logic != null)
		{
			logic.SetPersistentData(data);
		}
		_current.Start();
		if (_run != null)
		{
			_current.RegisterRun(_run);
		}
	}

	protected void StopCurrent()
	{
		// Does nothing when no quest is current. Otherwise it unregisters the run before Stop and
		// leaves _currentCapsule for the caller to handle.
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
