using UnityEngine;

/// <summary>
/// Declares a lookup returning a nullable float chance for a name.
/// </summary>
public interface IChancesCollection {
    float? GetChance(string name);
}
