/// <summary>
/// Trigger side of the mission events, with the same start, finish, stage-changed and stage-cleared
/// signatures.
/// </summary>
public interface IMissionTriggers {
	IEventTrigger<IMission> Start { get; }
	IEventTrigger<IMission> Finish { get; }
	IEventTrigger<IMission, int> StageChanged{ get; }
	IEventTrigger<IMission, int> StageCleared{ get; }
}
