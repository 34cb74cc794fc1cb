/// <summary>
/// A modifier that reports only whether it is currently active.
/// </summary>
public interface IModifier {
	bool IsActive { get; }
}
