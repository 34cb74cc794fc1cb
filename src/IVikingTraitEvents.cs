/// <summary>
/// Events for the Lucky, Violent, Vampire and Destined traits.
/// </summary>
public interface IVikingTraitEvents
{
	IEventRegister Lucky { get; }
	IEventRegister Violent { get; }
	IEventRegister Vampire { get; }
	IEventRegister Destined { get; }
}
