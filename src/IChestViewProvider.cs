using UnityEngine;

/// <summary>
/// Declares a provider that returns a chest view object for an id.
/// </summary>
public interface IChestViewProvider{   

    GameObject GetChestView(int id);

}
