/// <summary>
/// Base of quest logics. Completion lives in _persistentData, so it is saved with the quest; the
/// code name is the class name and the description code is the code name plus "Description".
/// </summary>
public abstract class BasicQuestLogic : IQuestLogic, IQuest
{
	protected QuestPersistentData _persistentData = new QuestPersistentData();

	private EventSlot _onCompletion = new EventSlot();
	private RewardsCollection _rewards = new RewardsCollection();

	public IEventRegister OnCompletion { get { return _onCompletion; } }

	public QuestPersistentData Persistency { get { return _persistentData; } }

	public void SetPersistentData(QuestPersistentData data)
	{
		_persistentData = data ?? new QuestPersistentData();
	}

	public string CodeName { get { return GetType().Name; } }

	public virtual string Description { get { return CodeName + "Description"; } }

	public abstract int Progress { get; }

	public abstract int Total { get; }

	public bool IsCompleted { get { return _persistentData.IsCompleted; } }

	public IRewardCollection Rewards { get { return _rewards; } }

	public bool Started { get; private set; }

	public void AddReward(IReward reward)
	{
		_rewards.Add(reward);
	}

	public virtual void RegisterRun(IRun run)
	{
	}

	public virtual void UnregisterRun(IRun run)
	{
	}

	public virtual void Start()
	{
		Started = true;
	}

	/// <summary>
	/// Stopping a completed quest announces the completion.
	/// </summary>
	public virtual void Stop()
	{
		Started = false;
		if (IsCompleted)
		{
			_onCompletion.Trigger();
		}
	}
}
