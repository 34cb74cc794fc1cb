/// <summary>
/// View-side board events: begin, end and tick broadcasts, new begin and end events, an after-begin
/// event, a before-viking-finish event, and a boss death event with a call that triggers it.
/// </summary>
public interface IViewBoardEventsBroadcaster
{
	IBroadEventRegister BeginEvent { get; }
	IBroadEventRegister EndEvent { get; }
	IBroadEventRegister TickEvent { get; }

	IEventRegister AfterBegin { get; }
	IEventRegister NewBegin { get; }
	IEventRegister NewEnd { get; }

	IEventRegister<IPiece> BeforeVikingFinish { get; }

	// Boss Death Cinematic
	IEventRegister OnBossRealDeath { get; }
	void TriggerBossDeath ();
}
