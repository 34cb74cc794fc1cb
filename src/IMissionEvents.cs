/// <summary>
/// Registers for mission start and finish, and for a stage being changed or cleared, with the
/// mission and an integer.
/// </summary>
public interface IMissionEvents
{
	IEventRegister<IMission> OnStart{ get; }
	IEventRegister<IMission> OnFinish{ get; }

	IEventRegister<IMission, int> OnStageChanged{ get; }
	IEventRegister<IMission, int> OnStageCleared{ get; }
}
