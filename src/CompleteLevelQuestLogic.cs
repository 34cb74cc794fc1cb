// Counts the levels won in the runs.
public class CompleteLevelQuestLogic : CountQuestLogic
{
	public CompleteLevelQuestLogic(int total)
		: base(total)
	{
	}

	protected override IEventRegister Counted(IRun run)
	{
		return run.Events.OnLevelCompleted;
	}
}
