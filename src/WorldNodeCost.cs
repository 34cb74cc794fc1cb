using System;
using UnityEngine;

/// <summary>
/// One price of a world-map node, in fuel or gold.
/// </summary>
[Serializable]
public class WorldNodeCost
{
	public enum EWorldCost
	{
		FUEL,
		GOLD
	}

	[SerializeField]
	private EWorldCost _type;
	[SerializeField]
	private uint _value;

	public EWorldCost Type { get { return _type; } }
	public uint Value { get { return _value; } }
}
