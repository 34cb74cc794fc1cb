/// <summary>
/// Read side of a request state: a requested flag and request, ignore and change events.
/// </summary>
public interface IStateRequesterInfo
{
	bool Requested{get;}

	IEventRegister<bool> OnStateChange { get; }
	IEventRegister OnIgnore { get; }
	IEventRegister OnRequest { get; }
}
