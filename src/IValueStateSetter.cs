/* Interface utilizada para setar o valor sem ter que passar pelas restricoes do SUAB.
 * Nao eh recomendado utilizar os methods dessa interface, ela serve para interfacear com equipamentos de UI.
 */
public interface IValueStateSetter<T> where T: struct
{
	/// <summary>
	/// Setter takes the same struct T that IValueStateObserver exposes.
	/// </summary>
	void Setter(T t);
}
