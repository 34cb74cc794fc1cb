/*
 * Component with an empty Awake, so it has no behaviour.
 */
using UnityEngine;

public class DeactivateOnHatch : MonoBehaviour
{
	void Awake()
	{
	}
}
