// Counts the chests opened in the runs.
public class OpenChestsQuestLogic : CountQuestLogic
{
	public OpenChestsQuestLogic(int total)
		: base(total)
	{
	}

	protected override IEventRegister Counted(IRun run)
	{
		return run.GameEventsRelay.OnChestOpen;
	}
}
