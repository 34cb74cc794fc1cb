/// <summary>
/// Declares a duration that also exposes an integer count.
/// </summary>
public interface ICountableDuration : IDuration
{
	int Count { get; }
}
