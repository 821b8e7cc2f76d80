// Stand-in for Unity (UnityEngine): colliders, Rigidbody, Physics ray casts against the colliders' world boxes, RaycastHit and LayerMask.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
		// Axis-aligned world box around the transform (a unit box scaled by the transform).
		public virtual Bounds bounds { get { return WorldBox(transform, Vector3.zero, Vector3.one); } }

		// The axis-aligned box that holds a local box (center, size) once moved, turned and scaled by t.
		internal static Bounds WorldBox(Transform t, Vector3 center, Vector3 size)
		{
			Vector3 s = t.lossyScale;
			Quaternion r = t.rotation;
			Vector3 ax = r * new Vector3(size.x * s.x * 0.5f, 0f, 0f);
			Vector3 ay = r * new Vector3(0f, size.y * s.y * 0.5f, 0f);
			Vector3 az = r * new Vector3(0f, 0f, size.z * s.z * 0.5f);
			Vector3 ext = new Vector3(Mathf.Abs(ax.x) + Mathf.Abs(ay.x) + Mathf.Abs(az.x),
				Mathf.Abs(ax.y) + Mathf.Abs(ay.y) + Mathf.Abs(az.y),
				Mathf.Abs(ax.z) + Mathf.Abs(ay.z) + Mathf.Abs(az.z));
			return new Bounds(t.TransformPoint(center), ext * 2f);
		}

		// Slab test of the ray against the world box.
		internal bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit();
			Bounds b = bounds;
			Vector3 min = b.min, max = b.max, o = ray.origin, d = ray.direction;
			// Because the search starts at 0, a ray whose origin is inside the box hits it at
			// distance 0, with the origin as the point. Unity's ray casts do not report a collider
			// the ray starts inside.
			float tmin = 0f, tmax = maxDistance;
			for (int i = 0; i < 3; i++)
			{
				if (Mathf.Abs(d[i]) < 1e-8f)
				{
					if (o[i] < min[i] || o[i] > max[i]) return false;
					continue;
				}
				float t1 = (min[i] - o[i]) / d[i], t2 = (max[i] - o[i]) / d[i];
				if (t1 > t2) { float x = t1; t1 = t2; t2 = x; }
				if (t1 > tmin) tmin = t1;
				if (t2 < tmax) tmax = t2;
				if (tmin > tmax) return false;
			}
			hitInfo = new RaycastHit(this, ray.GetPoint(tmin), tmin);
			return true;
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center { get; set; } = Vector3.zero;
		public Vector3 size { get; set; } = Vector3.one;
		public override Bounds bounds { get { return WorldBox(transform, center, size); } }
	}

	public enum RigidbodyConstraints
	{
		None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8, FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64,
		FreezePosition = 14, FreezeRotation = 112, FreezeAll = 126
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity { get; set; }
		public Vector3 angularVelocity { get; set; }
		public RigidbodyConstraints constraints { get; set; }
		public bool isKinematic { get; set; }
	}

	public struct RaycastHit
	{
		Collider m_Collider;
		internal RaycastHit(Collider collider, Vector3 point, float distance)
		{
			m_Collider = collider; this.point = point; this.distance = distance;
		}
		public Collider collider { get { return m_Collider; } }
		public Transform transform { get { return m_Collider != null ? m_Collider.transform : null; } }
		public Vector3 point { get; set; }
		public float distance { get; set; }
	}

	public static class Physics
	{
		const int DefaultRaycastLayers = ~(1 << 2);   // all but "Ignore Raycast"

		static List<Collider> Colliders()
		{
			List<Collider> r = new List<Collider>();
			foreach (Object o in Object.FindObjectsOfType(typeof(Collider)))
			{
				Collider c = o as Collider;
				if (c && c.enabled && c.gameObject.activeInHierarchy) r.Add(c);
			}
			return r;
		}

		// Every enabled collider (but those on "Ignore Raycast") whose world box the ray meets, nearest first.
		public static RaycastHit[] RaycastAll(Ray ray)
		{
			float maxDistance = float.PositiveInfinity;
			int layerMask = DefaultRaycastLayers;
			List<RaycastHit> hits = new List<RaycastHit>();
			foreach (Collider c in Colliders())
			{
				RaycastHit h;
				if ((layerMask & (1 << c.gameObject.layer)) != 0 && c.Raycast(ray, out h, maxDistance)) hits.Add(h);
			}
			// Unity leaves the order of RaycastAll results undefined, so a caller relying on this
			// sort depends on this stub alone.
			hits.Sort((a, b) => a.distance.CompareTo(b.distance));
			return hits.ToArray();
		}
	}

	public struct LayerMask
	{
		// The layers the game names, at fixed indices (Unity's built-in ones first).
		static readonly string[] s_Names = new string[32];
		static LayerMask()
		{
			string[] builtIn = { "Default", "TransparentFX", "Ignore Raycast", null, "Water", "UI" };
			for (int i = 0; i < builtIn.Length; i++) s_Names[i] = builtIn[i];
			string[] game = { "Partner", "Enemy", "HighLight", "HighLightNoTimeScale", "BattleField", "Explorer", "scene3dUI", "Fx", "healthUI", "sysTip", "NewbieGuideRole" };
			for (int i = 0; i < game.Length; i++) s_Names[8 + i] = game[i];
		}

		int m_Mask;
		public int value { get { return m_Mask; } set { m_Mask = value; } }
		public static implicit operator int(LayerMask mask) { return mask.m_Mask; }
		public static implicit operator LayerMask(int intVal) { LayerMask m; m.m_Mask = intVal; return m; }

		public static int NameToLayer(string layerName) { return layerName == null ? -1 : Array.IndexOf(s_Names, layerName); }
		public static string LayerToName(int layer) { return layer >= 0 && layer < 32 ? s_Names[layer] ?? "" : ""; }
		public static int GetMask(params string[] layerNames)
		{
			int mask = 0;
			foreach (string n in layerNames) { int l = NameToLayer(n); if (l >= 0) mask |= 1 << l; }
			return mask;
		}
	}
}
