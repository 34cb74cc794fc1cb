/// <summary>
/// One tier holding an attribute upgrade and two option upgrades.
/// </summary>
public interface IVikingUpgradeTier
{
	VikingUpgrade Attribute { get; }
	VikingUpgrade Option1 { get; }
	VikingUpgrade Option2 { get; }
}
