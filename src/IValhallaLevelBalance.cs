/// <summary>
/// Settings for one rank: balance and cap, modifiers, scenario and music theme.
/// </summary>
public interface IValhallaLevelBalance
{
	BalanceAndCap Balance { get; }
	IModifiersDefinition Modifiers { get; }
	GameScenarioDefinition Scenario { get; }
	EMusicTheme MusicTheme { get; }
}
