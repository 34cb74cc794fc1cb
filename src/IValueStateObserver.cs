/* Classe que da acesso ao valor do estado.
 * Nao eh possivel modificar o estado nesta interface.
 */
public interface IValueStateObserver<T> where T : struct 
{
	/// <summary>
	/// T is a struct, so Value and Get return copies that cannot alter the state.
	/// </summary>
	T Value { get; }

	T Get ();

	IEventRegister<T> OnChange { get; }
}
