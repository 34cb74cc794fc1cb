// Stand-in for Unity's UnityEngine.ParticleSystem: emits nothing headless; keeps its settings.
namespace UnityEngine
{
	public class ParticleSystem : Component
	{
		public float duration = 5f;
		public float startLifetime = 5f;
		public Color startColor = Color.white;

		public void Stop()
		{
		}
	}
}
