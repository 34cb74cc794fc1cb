/// <summary>
/// Indexed, read-only access to status instances, with a count.
/// </summary>
public interface IPieceStatusContainer
{
	IPieceStatusInstance this[int id]{ get; }
	int Count { get; }
}
