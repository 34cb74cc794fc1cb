// Stand-in for Unity's renderers (Renderer, SpriteRenderer, LineRenderer, ParticleSystemRenderer): they draw nothing headless and keep what the scripts set.
namespace UnityEngine
{
	public class Renderer : Component
	{
		public bool enabled = true;
		public int sortingOrder;
		public int sortingLayerID;
		public Material sharedMaterial;
		[System.NonSerialized]
		private bool _ownMaterial;

		public string sortingLayerName
		{
			get { return SortingLayer.IDToName(sortingLayerID); }
			set { sortingLayerID = SortingLayer.NameToID(value); }
		}

		// The first read gives this renderer its own copy of the shared material.
		public Material material
		{
			get
			{
				if (!_ownMaterial)
				{
					sharedMaterial = sharedMaterial != null ? new Material(sharedMaterial) : new Material();
					_ownMaterial = true;
				}
				return sharedMaterial;
			}
			set
			{
				sharedMaterial = value;
				_ownMaterial = false;
			}
		}

		// Nothing is drawn, so the bounds are the point the renderer sits at.
		public Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class LineRenderer : Renderer
	{
		public bool useWorldSpace = true;
		public Color startColor = Color.white;
		public Color endColor = Color.white;
		public float startWidth = 1f;
		public float endWidth = 1f;
		[SerializeField]
		private Vector3[] _positions = new Vector3[0];

		public void SetVertexCount(int count)
		{
			System.Array.Resize(ref _positions, count);
		}

		public void SetPosition(int index, Vector3 position)
		{
			_positions[index] = position;
		}

		public void SetColors(Color start, Color end)
		{
			startColor = start;
			endColor = end;
		}

		public void SetWidth(float start, float end)
		{
			startWidth = start;
			endWidth = end;
		}
	}

	public class ParticleSystemRenderer : Renderer
	{
	}
}
