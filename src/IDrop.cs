/// <summary>
/// Declares a collectible drop with a collected flag, transform tag and name.
/// </summary>
public interface IDrop
{
	void Collect();
	bool IsCollected { get; }
	TransformTag.ETransformTag Tag { get; }
	string Name { get; }
}
