// Stand-in for Unity's colliders and UnityEngine.Physics: a small headless physics query, rays against the axis-aligned boxes of enabled BoxColliders on active objects (rotation ignored).
namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;
	}

	public struct RaycastHit
	{
		public Collider collider;
		public float distance;
	}

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			return SphereCast(ray, 0f, out hitInfo);
		}

		// The sphere is approximated by growing each box by the radius.
		public static bool SphereCast(Ray ray, float radius, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit();
			hitInfo.distance = float.PositiveInfinity;
			foreach (BoxCollider box in Engine.LiveComponents(typeof(BoxCollider)))
			{
				if (!box.enabled)
					continue;
				Vector3 scale = box.transform.lossyScale;
				Vector3 center = box.transform.position;
				Vector3 half = Vector3.Scale(box.size, scale) * 0.5f;
				// Because near starts at 0, a ray that begins inside a box hits that box at
				// distance 0, whereas Unity's Raycast and SphereCast do not detect colliders they
				// start inside.
				float near = 0f, far = float.PositiveInfinity;
				if (Slab(ray.origin.x, ray.direction.x, center.x, Mathf.Abs(half.x) + radius, ref near, ref far)
					&& Slab(ray.origin.y, ray.direction.y, center.y, Mathf.Abs(half.y) + radius, ref near, ref far)
					&& Slab(ray.origin.z, ray.direction.z, center.z, Mathf.Abs(half.z) + radius, ref near, ref far)
					&& near < hitInfo.distance)
				{
					hitInfo.collider = box;
					hitInfo.distance = near;
				}
			}
			return hitInfo.collider != null;
		}

		private static bool Slab(float origin, float direction, float center, float half, ref float near, ref float far)
		{
			float min = center - half, max = center + half;
			if (direction == 0f)
				return origin >= min && origin <= max;
			float t1 = (min - origin) / direction, t2 = (max - origin) / direction;
			near = Mathf.Max(near, Mathf.Min(t1, t2));
			far = Mathf.Min(far, Mathf.Max(t1, t2));
			return near <= far;
		}
	}
}
