// A quest that counts what its runs report up to its total; the count is saved with the quest.
public abstract class CountQuestLogic : BasicQuestLogic
{
	private int _total;

	protected CountQuestLogic(int total)
	{
		_total = total;
	}

	public override int Progress { get { return _persistentData.Count; } }

	public override int Total { get { return _total; } }

	public override string Description { get { return base.Description + "&<" + _total; } }

	protected abstract IEventRegister Counted(IRun run);

	public override void RegisterRun(IRun run)
	{
		Counted(run).Register(Count);
	}

	public override void UnregisterRun(IRun run)
	{
		Counted(run).Unregister(Count);
	}

	private void Count()
	{
		if (!IsCompleted)
		{
			_persistentData.Count++;
			_persistentData.IsCompleted = _persistentData.Count >= _total;
		}
	}
}
