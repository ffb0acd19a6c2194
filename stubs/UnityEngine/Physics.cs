// Stand-in of the Unity engine: Physics, Ray, RaycastHit. Nothing falls: a cast tests the enabled
// colliders on active objects in the layer mask against their world bounds and reports the nearest
// (RaycastAll: every one hit, in no set order).
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Ray
	{
		Vector3 m_origin;
		Vector3 m_direction;

		public Ray(Vector3 origin, Vector3 direction)
		{
			m_origin = origin;
			m_direction = direction.normalized;
		}

		public Vector3 origin { get { return m_origin; } }
		public Vector3 direction { get { return m_direction; } }
	}

	public struct RaycastHit
	{
		internal Collider m_collider;
		internal Vector3 m_point;
		internal float m_distance;

		public Collider collider { get { return m_collider; } }
		public Vector3 point { get { return m_point; } }
		public float distance { get { return m_distance; } }
	}

	public static class Physics
	{
		const int DefaultRaycastLayers = ~4;

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
		{
			return Cast(origin, 0f, direction, out hitInfo, Mathf.Infinity, DefaultRaycastLayers);
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			return Cast(origin, 0f, direction, out hitInfo, maxDistance, layerMask);
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			return Cast(ray.origin, 0f, ray.direction, out hitInfo, maxDistance, DefaultRaycastLayers);
		}

		public static RaycastHit[] RaycastAll(Ray ray, float maxDistance)
		{
			List<RaycastHit> hits = new List<RaycastHit>();
			foreach (Collider c in LiveObjects.Of<Collider>())
			{
				if (!c.enabled || !c.gameObject.activeInHierarchy || (DefaultRaycastLayers & (1 << c.gameObject.layer)) == 0)
				{
					continue;
				}
				Bounds b = c.bounds;
				float t;
				if (!Enter(ray.origin, ray.direction, b.center - b.extents, b.center + b.extents, out t) || t > maxDistance)
				{
					continue;
				}
				RaycastHit hit = new RaycastHit();
				hit.m_collider = c;
				hit.m_distance = t;
				hit.m_point = ray.origin + ray.direction * t;
				hits.Add(hit);
			}
			return hits.ToArray();
		}

		public static bool SphereCast(Vector3 origin, float radius, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			return Cast(origin, radius, direction, out hitInfo, maxDistance, layerMask);
		}

		// A sphere cast is a ray cast against the bounds grown by the radius.
		static bool Cast(Vector3 origin, float radius, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = default(RaycastHit);
			Vector3 dir = direction.normalized;
			if (dir == Vector3.zero) return false;
			bool found = false;
			foreach (Collider c in LiveObjects.Of<Collider>())
			{
				if (!c.enabled || !c.gameObject.activeInHierarchy || (layerMask & (1 << c.gameObject.layer)) == 0) continue;
				Bounds b = c.bounds;
				Vector3 r = new Vector3(radius, radius, radius);
				float t;
				if (!Enter(origin, dir, b.center - b.extents - r, b.center + b.extents + r, out t) || t > maxDistance) continue;
				if (found && t >= hitInfo.m_distance) continue;
				found = true;
				hitInfo.m_collider = c;
				hitInfo.m_distance = t;
				hitInfo.m_point = origin + dir * t;
			}
			return found;
		}

		// Slab test: the distance along the ray where it enters the box. A ray that starts inside a
		// box does not hit it, as in Unity.
		static bool Enter(Vector3 o, Vector3 d, Vector3 min, Vector3 max, out float enter)
		{
			enter = float.NegativeInfinity;
			float exit = float.PositiveInfinity;
			for (int i = 0; i < 3; i++)
			{
				if (d[i] == 0f)
				{
					if (o[i] < min[i] || o[i] > max[i]) return false;
					continue;
				}
				float t1 = (min[i] - o[i]) / d[i], t2 = (max[i] - o[i]) / d[i];
				if (t1 > t2) { float s = t1; t1 = t2; t2 = s; }
				if (t1 > enter) enter = t1;
				if (t2 < exit) exit = t2;
				if (enter > exit) return false;
			}
			return enter >= 0f;
		}
	}
}
