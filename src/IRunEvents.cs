/// <summary>
/// Events over a run: stage finish, level fail and completion, part begin and end with the part and
/// an integer, before and after a stage build, and before a viking finishes.
/// </summary>
public interface IRunEvents
{
	IEventRegister<ILevel> OnStageFinish{ get; }
	IEventRegister<ILevel> OnLevelFail{ get; }
	IEventRegister<ILevel> OnLevelCompleted{ get; }
	IEventRegister<ILevelPart, int> OnPartBegin { get; }
	IEventRegister<ILevelPart, int> OnPartEnd { get; }
    IEventRegister<ILevelPart> BeforeBuildStage { get; }
    IEventRegister<ILogicBoard> AfterBuildStage { get; }
    IEventRegister<IPiece> BeforeVikingFinish { get; }
}
