/// <summary>
/// Registers for level start, finish and completion, and for a part being cleared or changed, with
/// the part and an integer.
/// </summary>
public interface ILevelEvents
{
	IEventRegister OnComplete { get; }
	IEventRegister OnStart{ get; }
	IEventRegister OnFinish { get; }
	IEventRegister<ILevelPart, int> OnPartCleared{ get; }
	IEventRegister<ILevelPart, int> OnPartChanged{ get; }

}
