/// <summary>
/// A quest with text, rewards and progress out of a total. It is started and stopped and told which
/// runs to register or unregister.
/// </summary>
public interface IQuest
{
	bool IsCompleted { get; }
	IRewardCollection Rewards { get; }
	string CodeName { get; }
	string Description { get; }

	int Progress { get; }
	int Total { get; }

	bool Started { get; }

	void Start ();
	void RegisterRun (IRun run);
	void UnregisterRun (IRun run);
	void Stop ();
}
