/// <summary>
/// Changes the held reference to a new value.
/// </summary>
public interface IReferenceSetter<T>
{
	void ChangeReference(T value);
}
