// Stand-in for the engine's physics queries (UnityEngine): layers, and ray casts against the box
// colliders of active objects (a box of no height serves as a plane). No body is simulated; a ray
// that starts inside a collider does not hit it, as in the engine.
using System;

namespace UnityEngine
{
	public enum ForceMode
	{
		Force, Impulse, VelocityChange, Acceleration
	}

	/// <summary>The layers: the engine's built-in ones and those of the game.</summary>
	public struct LayerMask
	{
		private static readonly string[] s_Names =
		{
			"Default", "TransparentFX", "Ignore Raycast", "", "Water", "", "", "",
			"SatelliteMap", "SatelliteUnits", "CoolView", "Terrain", "MiniMap", "CameraFade"
		};

		private int m_Mask;

		public int value
		{
			get { return m_Mask; }
			set { m_Mask = value; }
		}

		public static implicit operator int(LayerMask mask) { return mask.m_Mask; }

		public static implicit operator LayerMask(int intVal)
		{
			LayerMask mask = new LayerMask();
			mask.m_Mask = intVal;
			return mask;
		}

		public static int NameToLayer(string layerName)
		{
			return string.IsNullOrEmpty(layerName) ? -1 : Array.IndexOf(s_Names, layerName);
		}
	}

	public struct RaycastHit
	{
		internal Vector3 m_Point;
		internal float m_Distance;
		internal Collider m_Collider;

		public Vector3 point { get { return m_Point; } }
		public float distance { get { return m_Distance; } }
		public Collider collider { get { return m_Collider; } }
	}

	public class Collider : Component
	{
		private bool m_Enabled = true;

		public bool enabled
		{
			get { return m_Enabled; }
			set { m_Enabled = value; }
		}

		public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }

		// The distance along the ray to where it enters the collider, or a negative number.
		internal virtual float Intersect(Ray ray)
		{
			return -1f;
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public Vector3 size = Vector3.one;

		public override Bounds bounds
		{
			get
			{
				Matrix4x4 m = transform.localToWorldMatrix;
				Vector3 h = size * 0.5f;
				Bounds b = new Bounds(m.MultiplyPoint3x4(center), Vector3.zero);
				for (int i = 0; i < 8; i++)
				{
					b.Encapsulate(m.MultiplyPoint3x4(center + new Vector3((i & 1) == 0 ? -h.x : h.x, (i & 2) == 0 ? -h.y : h.y, (i & 4) == 0 ? -h.z : h.z)));
				}
				return b;
			}
		}

		// Slab test in the box's own space; a world ray's parameter is the same there.
		internal override float Intersect(Ray ray)
		{
			Matrix4x4 m = transform.worldToLocalMatrix;
			Vector3 o = m.MultiplyPoint3x4(ray.origin), d = m.MultiplyVector(ray.direction);
			Vector3 lo = center - size * 0.5f, hi = center + size * 0.5f;
			float enter = float.NegativeInfinity, exit = float.PositiveInfinity;
			for (int axis = 0; axis < 3; axis++)
			{
				float oa = axis == 0 ? o.x : (axis == 1 ? o.y : o.z);
				float da = axis == 0 ? d.x : (axis == 1 ? d.y : d.z);
				float la = axis == 0 ? lo.x : (axis == 1 ? lo.y : lo.z);
				float ha = axis == 0 ? hi.x : (axis == 1 ? hi.y : hi.z);
				if (Math.Abs(da) < 1E-12f)
				{
					if (oa < la || oa > ha)
					{
						return -1f;
					}
					continue;
				}
				float t1 = (la - oa) / da, t2 = (ha - oa) / da;
				enter = Math.Max(enter, Math.Min(t1, t2));
				exit = Math.Min(exit, Math.Max(t1, t2));
			}
			return enter <= exit && enter >= 0f ? enter : -1f;
		}
	}

	public sealed class Physics
	{
		public const int DefaultRaycastLayers = ~4;

		public static Vector3 gravity = new Vector3(0f, -9.81f, 0f);

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance, int layerMask)
		{
			hitInfo = new RaycastHit();
			hitInfo.m_Distance = float.PositiveInfinity;
			foreach (GameObject go in Engine.gameObjects)
			{
				if (((1 << go.layer) & layerMask) == 0 || !go.activeInHierarchy)
				{
					continue;
				}
				foreach (Collider c in go.GetComponents<Collider>())
				{
					float t = c.enabled ? c.Intersect(ray) : -1f;
					if (t >= 0f && t <= distance && t < hitInfo.m_Distance)
					{
						hitInfo.m_Distance = t;
						hitInfo.m_Point = ray.GetPoint(t);
						hitInfo.m_Collider = c;
					}
				}
			}
			return hitInfo.m_Collider != null;
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance, int layerMask)
		{
			return Raycast(new Ray(origin, direction), out hitInfo, distance, layerMask);
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance)
		{
			return Raycast(new Ray(origin, direction), out hitInfo, distance, DefaultRaycastLayers);
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, float distance, int layerMask)
		{
			return Raycast(new Ray(origin, direction), out _, distance, layerMask);
		}
	}
}
