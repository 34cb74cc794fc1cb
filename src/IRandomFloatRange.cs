/// <summary>
/// Supplies a random float through its Random property.
/// </summary>
public interface IRandomFloatRange {
	float Random{ get; }
}
