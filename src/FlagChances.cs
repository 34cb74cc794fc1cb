/*
 * Looks up a flag's chance by exact name. The first match wins, and an unknown name gives null.
 */
using System.Collections.Generic;

public class FlagChances : IChancesCollection
{
	private readonly List<ScenarioFlagWeight> _flags;

	public FlagChances(List<ScenarioFlagWeight> flags)
	{
		_flags = flags;
	}

	public float? GetChance(string name)
	{
		foreach (var flag in _flags)
		{
			if (flag.Name == name)
			{
				return flag.Chance;
			}
		}
		return null;
	}
}
