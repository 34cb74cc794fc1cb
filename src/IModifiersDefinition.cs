/// <summary>
/// Level modifiers: a presence flag, fury and vigor values, and the blue backpack, anomaly and fog
/// modifiers.
/// </summary>
public interface IModifiersDefinition
{
	bool Has { get; }

	int Fury { get; }
	int Vigor { get; }
	IBlueBackpackModifier BlueBackpack{ get; }
	IAnomalyModifier Anomaly { get; }
	IFogModifier Fog { get; }
}
