/// <summary>
/// An upgrade that also has a mana cost.
/// </summary>
public interface IVikingSkillUpgrade : IVikingUpgrade
{
	int ManaCost { get; }
}
