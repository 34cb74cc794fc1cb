/// <summary>
/// Events before and after a tick, each carrying tick stats.
/// </summary>
public interface IStackEvents
{
	IEventRegister<ITickStats> BeforeTick { get; }
	IEventRegister<ITickStats> OnPosTick { get; }
}
