/*
 * Scene component base for area shapes, so they can be listed and sampled together.
 */
using UnityEngine;

public abstract class AreaManager : MonoBehaviour, IAreaManager
{
    public abstract float Area { get; }
    public abstract Vector3 RandomPosition();
    public abstract bool IsInsideProjection(Vector3 position);
}
