// Stand-in for Unity's UnityEngine.ParticleSystem: emits nothing headless; keeps its settings and whether it plays.
namespace UnityEngine
{
	public class ParticleSystem : Component
	{
		public float duration = 5f;
		public float startLifetime = 5f;
		public Color startColor = Color.white;
		private bool _playing = true;

		public bool isPlaying { get { return _playing; } }

		public void Stop()
		{
			_playing = false;
		}
	}
}
