/// <summary>
/// A mission with objectives, rewards, a playthrough, a code name and events. It is started with a
/// run and a set of triggers, and it is finished separately.
/// </summary>
public interface IMission {
	IConditionsCollection Objectives{ get; }
	IRewardCollection Rewards{ get; }
	IPlaythrough Playthrough{ get; }
	string CodeName { get; }

	IMissionEvents Events { get; }

	void Start(IRun run, IMissionTriggers triggers);
	void Finish();
}
