/// <summary>
/// Events for the AegirHerald, IronDevil and MasterChef hats.
/// </summary>
public interface IVikingHatEvents {

	IEventRegister AegirHerald { get; }

	IEventRegister IronDevil { get; }

	IEventRegister MasterChef { get; }

}
