// Stand-in for Unity's UnityEngine.SocialPlatforms.IAchievement: an achievement's progress as the platform keeps it.
namespace UnityEngine.SocialPlatforms
{
	public interface IAchievement
	{
		string id { get; }
		double percentCompleted { get; }
	}
}
