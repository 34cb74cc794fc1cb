// Stand-in for Unity's UnityEngine.SocialPlatforms.ILocalUser: the player signed in to the platform.
using System;

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		bool authenticated { get; }
		void Authenticate(Action<bool> callback);
	}
}
