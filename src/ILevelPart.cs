/// <summary>
/// Describes one level part: its index, layout, lane count, scenario, flags and events, with
/// conversions between real and virtual row values.
/// </summary>
public interface ILevelPart
{
	int Index{ get; }

	ILevelLayout Layout{ get; }

	int Lanes{ get; }
	int realY (int y);
	int virtualY (int y);

	GameScenarioDefinition Scenario { get; }
	IChancesCollection ScenarioFlags { get; }

	IGameEventsCollection Events { get; }
}
