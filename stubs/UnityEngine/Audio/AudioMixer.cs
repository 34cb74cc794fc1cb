// Stand-in for Unity's UnityEngine.Audio mixer types: headless there is no mix to shape.
namespace UnityEngine.Audio
{
	public class AudioMixerGroup : Object
	{
	}

	public class AudioMixerSnapshot : Object
	{
		public void TransitionTo(float timeToReach)
		{
		}
	}
}
