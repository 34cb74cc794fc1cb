/// <summary>
/// Pairs a name with a float chance.
/// </summary>
public interface INamedChance
{
	string Name { get; }

	float Chance{ get; }
}
