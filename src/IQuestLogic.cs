/// <summary>
/// Quest logic whose persistent data can be read or replaced. It tracks progress and completion
/// with a completion event, and registers runs between start and stop.
/// </summary>
public interface IQuestLogic
{
	IEventRegister OnCompletion { get; }

	QuestPersistentData Persistency{ get; }

	void SetPersistentData(QuestPersistentData data);

	string CodeName { get; }
	string Description { get; }
	int Progress { get; }
	int Total { get; }
	bool IsCompleted { get; }

	void RegisterRun (IRun run);
	void UnregisterRun (IRun run);

	void Start ();
	void Stop ();
}
