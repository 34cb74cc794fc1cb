// Stand-in for the Facebook SDK's Facebook.Unity.HttpMethod: the Graph request methods.
namespace Facebook.Unity
{
	public enum HttpMethod
	{
		GET,
		POST
	}
}
