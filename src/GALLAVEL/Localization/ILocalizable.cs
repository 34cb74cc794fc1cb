/*
 * Declares one method, Relocalize, for objects that refresh their localized content.
 */
namespace GALLAVEL.Localization
{
	public interface ILocalizable
	{
		void Relocalize();
	}
}
