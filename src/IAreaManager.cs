/*
 * Declares an area that gives random positions, its size and projection containment tests.
 */
using UnityEngine;

public interface IAreaManager
{
	Vector3 RandomPosition();
	float Area { get; }
	bool IsInsideProjection(Vector3 position);
}
