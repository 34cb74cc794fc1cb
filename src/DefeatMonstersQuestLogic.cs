// Counts the monsters defeated in the runs.
public class DefeatMonstersQuestLogic : CountQuestLogic
{
	public DefeatMonstersQuestLogic(int total)
		: base(total)
	{
	}

	protected override IEventRegister Counted(IRun run)
	{
		return run.GameEventsRelay.OnEnemyKilled;
	}
}
