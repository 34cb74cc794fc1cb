using System;
using UnityEngine;

/// <summary>
/// One tier of a viking's upgrades: an attribute upgrade and two options.
/// </summary>
[Serializable]
public class VikingUpgradeTier : IVikingUpgradeTier
{
	[SerializeField]
	private VikingUpgrade _attribute;
	[SerializeField]
	private VikingUpgrade _option1;
	[SerializeField]
	private VikingUpgrade _option2;

	public VikingUpgrade Attribute { get { return _attribute; } }
	public VikingUpgrade Option1 { get { return _option1; } }
	public VikingUpgrade Option2 { get { return _option2; } }
}
