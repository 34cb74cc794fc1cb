/// <summary>
/// Stores components by type: get, test, add a new or given instance, and remove by type or
/// instance. The parameterless Add needs a type with a default constructor.
/// </summary>
public interface IPieceComponentContainer
{
	T Get<T>() where T : IPieceComponent;
	bool Contains<T>() where T : IPieceComponent;
	bool Add<T>() where T : IPieceComponent, new();
	bool Add<T>(T t) where T : IPieceComponent;
	bool Remove<T>() where T : IPieceComponent;
	bool Remove<T>(T t) where T : IPieceComponent;
}
