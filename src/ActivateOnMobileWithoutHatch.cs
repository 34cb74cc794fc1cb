/*
 * A component with an Awake hook whose body contains no statements.
 */
using UnityEngine;

public class ActivateOnMobileWithoutHatch : MonoBehaviour
{
	void Awake()
	{
	}
}
