/*
 * Declares an IModifier giving fog group and count ranges and a view distance.
 */
using UnityEngine;

public interface IFogModifier : IModifier
{
	int MinimalGroups {get;}
	int MaximumGroups {get;}
	int MinimalCount {get;}
	int MaximumCount {get;}
	int ViewDistance {get;}
}
