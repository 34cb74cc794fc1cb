// The storefront the build is made for. No storefront SDK is linked here, so there is nothing to
// start for any of them.
public static class APIs
{
	public static void Init(API api)
	{
	}
}
