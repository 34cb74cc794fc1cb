/// <summary>
/// Joins holding a reference and setting it, adding no members.
/// </summary>
public interface ICachedReference<T> : IReferenceHolder<T>, IReferenceSetter<T>
{
}
