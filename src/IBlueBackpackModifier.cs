/*
 * Declares an IModifier carrying a balance of moves and a random item.
 */
using UnityEngine;

public interface IBlueBackpackModifier : IModifier
{
	IBlueBackpackBalance Balance{get;}
}

public interface IBlueBackpackBalance
{
	int Moviments {get;}
	IItem Random {get;}
}
