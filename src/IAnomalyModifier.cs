/*
 * Declares an IModifier that adds minimal and maximum interval and damage values.
 */
using UnityEngine;

public interface IAnomalyModifier : IModifier
{
	int MinimalInterval {get;}
	int MaximumInterval {get;}
	int Damage {get;}
}
