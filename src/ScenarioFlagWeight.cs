/*
 * A serialized name paired with a chance weight, both read-only outside the inspector.
 */
using System;
using UnityEngine;

[Serializable]
public class ScenarioFlagWeight : INamedChance
{
	[SerializeField]
	private string _name;

	[SerializeField]
	private float _chance;

	public string Name { get { return _name; } }

	public float Chance { get { return _chance; } }
}
