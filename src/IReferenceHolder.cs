/// <summary>
/// Holds a current reference of type T and raises an event when it changes.
/// </summary>
public interface IReferenceHolder<T>
{
	T CurrentReference { get; }

	IEventRegister<T> OnReferenceChange { get; }
}
