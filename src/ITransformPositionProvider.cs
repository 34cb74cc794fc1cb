/*
 * Gives a world position, or null when there is none.
 */
using UnityEngine;

public interface ITransformPositionProvider
{
	Vector3? Position { get; }
}
