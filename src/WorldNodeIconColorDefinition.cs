using System;
using UnityEngine;

/// <summary>
/// Colours of one kind of map-node icon; a reachable node not yet cleared cycles between the two.
/// </summary>
[Serializable]
public class WorldNodeIconColorDefinition
{
	[SerializeField]
	private Color _color = Color.white;
	[SerializeField]
	private Color _brightColor = Color.white;

	public Color Color { get { return _color; } }
	public Color BrightColor { get { return _brightColor; } }
}
