// Stand-in for the Facebook SDK's Facebook.Unity.AccessToken: the token a login grants (FB keeps the current one).
using System.Collections.Generic;

namespace Facebook.Unity
{
	public class AccessToken
	{
		internal AccessToken(string userId, IEnumerable<string> permissions)
		{
			UserId = userId;
			Permissions = permissions;
		}

		public static AccessToken CurrentAccessToken { get { return FB.Token; } }

		public IEnumerable<string> Permissions { get; private set; }
		public string UserId { get; private set; }
	}
}
