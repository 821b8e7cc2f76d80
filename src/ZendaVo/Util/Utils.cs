using System.Collections.Generic;
using UnityEngine;

namespace ZendaVo.Util
{
	/// <summary>
	/// Battle helpers: area queries over GameWorld.Entities (they return the entities' instance ids,
	/// the keys of that dictionary, in key order so both lock-step clients see the same order),
	/// screen picks, the battle pause and the PVP mirror.
	/// Areas are tested on the ground plane (x, z); heights are ignored. The optional offset
	/// (x, y, z) moves the centre, in the transform's local space when a transform is given and in
	/// world space otherwise. A camp filter of 0 keeps every entity; any other value keeps only the
	/// roles of that camp id.
	/// </summary>
	public static class Utils
	{
		/// <summary>True while the battle is paused (GamePause); the GameDriver runs no logic frame then.</summary>
		public static bool _bIsPause = false;

		private static float _timeScaleBeforePause = 1f;
		private static bool _bAnimationPaused = false;

		public static void GamePause(bool pause)
		{
			_bIsPause = pause;
		}

		/// <summary>Freezes (or restores) everything Unity animates by the time scale: animations, particles, tweens.</summary>
		public static void PauseAnimation(bool pause)
		{
			if (pause == _bAnimationPaused)
			{
				return;
			}
			_bAnimationPaused = pause;
			if (pause)
			{
				_timeScaleBeforePause = Time.timeScale;
				Time.timeScale = 0f;
			}
			else
			{
				Time.timeScale = _timeScaleBeforePause;
			}
		}

		/// <summary>Reflects x about the line x = center (PVP: the two sides swap ends of the map).</summary>
		public static Vector3 mirrorVectorX(float center, Vector3 v)
		{
			return new Vector3(2f * center - v.x, v.y, v.z);
		}

		/// <summary>The entries sorted by key: a fixed order for lock-step code that walks a dictionary.</summary>
		public static IEnumerable<KeyValuePair<int, T>> OrderByKey<T>(this Dictionary<int, T> dict)
		{
			List<int> keys = new List<int>(dict.Keys);
			keys.Sort();
			List<KeyValuePair<int, T>> result = new List<KeyValuePair<int, T>>(keys.Count);
			for (int i = 0; i < keys.Count; i++)
			{
				result.Add(new KeyValuePair<int, T>(keys[i], dict[keys[i]]));
			}
			return result;
		}

		/// <summary>
		/// Converts one text cell of a config string to the given type: a string as it is, an enum by
		/// name or number, a bool from true/false or 1/0, anything else through Convert with the
		/// invariant culture. A bad cell throws, as the callers expect.
		/// </summary>
		public static object GetValue(string value, System.Type type)
		{
			if (type == typeof(string))
			{
				return value;
			}
			string text = value == null ? string.Empty : value.Trim();
			if (type.IsEnum)
			{
				return System.Enum.Parse(type, text, true);
			}
			if (type == typeof(bool))
			{
				if (text == "1") return true;
				if (text == "0") return false;
				return bool.Parse(text);
			}
			return System.Convert.ChangeType(text, type, System.Globalization.CultureInfo.InvariantCulture);
		}

		#region area queries

		private static Vector3 EntityPosition(EntityBase entity)
		{
			MovableEntity movable = entity as MovableEntity;
			if (movable != null && movable.footMan != null)
			{
				return movable.footMan.transform.position;
			}
			return entity.transform.position;
		}

		private static bool PassCamp(EntityBase entity, int campFilter)
		{
			if (campFilter == 0)
			{
				return true;
			}
			RoleLogic role = entity as RoleLogic;
			return role != null && role.mRoleCamp != null && role.mRoleCamp.m_iCampID == campFilter;
		}

		// Ids of the live entities that pass the camp filter and whose ground position passes the test.
		private static List<int> Query(int campFilter, System.Func<Vector3, bool> inside)
		{
			List<int> result = new List<int>();
			foreach (KeyValuePair<int, EntityBase> kv in GameWorld.Instance.Entities.OrderByKey())
			{
				EntityBase entity = kv.Value;
				if (entity == null || !PassCamp(entity, campFilter))
				{
					continue;
				}
				Vector3 p = EntityPosition(entity);
				if (inside(p))
				{
					result.Add(kv.Key);
				}
			}
			return result;
		}

		private static float GroundDistanceSqr(Vector3 a, Vector3 b)
		{
			float dx = a.x - b.x;
			float dz = a.z - b.z;
			return dx * dx + dz * dz;
		}

		public static List<int> GetEntitiesInRange(Vector3 pos, float range, float offsetX = 0f, float offsetY = 0f, float offsetZ = 0f, int p_iCampFilter = 0)
		{
			Vector3 centre = pos + new Vector3(offsetX, offsetY, offsetZ);
			float rangeSqr = range * range;
			return Query(p_iCampFilter, p => GroundDistanceSqr(p, centre) <= rangeSqr);
		}

		public static List<int> GetEntitiesInRange(Transform trans, float range, float offsetX = 0f, float offsetY = 0f, float offsetZ = 0f, int p_iCampFilter = 0)
		{
			Vector3 centre = trans.TransformPoint(new Vector3(offsetX, offsetY, offsetZ));
			return GetEntitiesInRange(centre, range, 0f, 0f, 0f, p_iCampFilter);
		}

		/// <summary>A fan of the given radius opening angle degrees in all, centred on the transform's forward.</summary>
		public static List<int> GetEntitiesInSector(Transform trans, float radius, float angle, float offsetX = 0f, float offsetY = 0f, float offsetZ = 0f, int p_iCampFilter = 0)
		{
			Vector3 centre = trans.TransformPoint(new Vector3(offsetX, offsetY, offsetZ));
			Vector3 forward = trans.forward;
			forward.y = 0f;
			float radiusSqr = radius * radius;
			float halfAngle = angle * 0.5f;
			return Query(p_iCampFilter, p =>
			{
				Vector3 dir = p - centre;
				dir.y = 0f;
				if (dir.sqrMagnitude > radiusSqr)
				{
					return false;
				}
				// An entity standing on the apex is inside.
				return dir.sqrMagnitude < 0.0001f || Vector3.Angle(forward, dir) <= halfAngle;
			});
		}

		/// <summary>A rectangle starting at the transform, length along its forward and width across it (half to each side).</summary>
		public static List<int> GetEntitiesInFrontRect(Transform trans, float length, float width, int p_iCampFilter = 0)
		{
			Vector3 origin = trans.position;
			Vector3 forward = trans.forward;
			forward.y = 0f;
			forward = forward.normalized;
			Vector3 right = new Vector3(forward.z, 0f, -forward.x);
			float halfWidth = width * 0.5f;
			return Query(p_iCampFilter, p =>
			{
				Vector3 dir = p - origin;
				float along = dir.x * forward.x + dir.z * forward.z;
				float across = dir.x * right.x + dir.z * right.z;
				return along >= 0f && along <= length && Mathf.Abs(across) <= halfWidth;
			});
		}

		/// <summary>
		/// True when p lies in the convex quadrilateral a-b-c-d on the ground plane (edges included),
		/// whichever way round the corners are given.
		/// </summary>
		public static bool InRect(Vector3 p, Vector3 a, Vector3 b, Vector3 c, Vector3 d)
		{
			float c1 = Cross(a, b, p);
			float c2 = Cross(b, c, p);
			float c3 = Cross(c, d, p);
			float c4 = Cross(d, a, p);
			bool allPositive = c1 >= 0f && c2 >= 0f && c3 >= 0f && c4 >= 0f;
			bool allNegative = c1 <= 0f && c2 <= 0f && c3 <= 0f && c4 <= 0f;
			return allPositive || allNegative;
		}

		// The z part of (b - a) x (p - a) on the ground plane: which side of a->b the point p is on.
		private static float Cross(Vector3 a, Vector3 b, Vector3 p)
		{
			return (b.x - a.x) * (p.z - a.z) - (b.z - a.z) * (p.x - a.x);
		}

		#endregion

		#region screen picks

		/// <summary>True when the pointer is over an NGUI widget, so a touch belongs to the UI, not the battle.</summary>
		public static bool CheckIfClickUI()
		{
			return UICamera.hoveredObject != null;
		}

		/// <summary>The first object on the given layer under the screen point, seen from the main camera.</summary>
		public static bool CheckClickInLayer(Vector3 screenPos, int layer, out GameObject clickObject)
		{
			clickObject = null;
			if (Camera.main == null)
			{
				return false;
			}
			RaycastHit[] hits = Physics.RaycastAll(Camera.main.ScreenPointToRay(screenPos));
			float nearest = float.MaxValue;
			for (int i = 0; i < hits.Length; i++)
			{
				if (hits[i].collider.gameObject.layer == layer && hits[i].distance < nearest)
				{
					nearest = hits[i].distance;
					clickObject = hits[i].collider.gameObject;
				}
			}
			return clickObject != null;
		}

		/// <summary>The ground point under the screen point, on the scene's terrain (ZoneManager.TerrainObject).</summary>
		public static bool GetClickPointInTerrain(Vector3 screenPos, out Vector3 point)
		{
			point = Vector3.zero;
			if (Camera.main == null)
			{
				return false;
			}
			Ray ray = Camera.main.ScreenPointToRay(screenPos);
			GameObject terrain = ZoneManager.Instance != null ? ZoneManager.Instance.TerrainObject : null;
			if (terrain == null)
			{
				return false;
			}
			RaycastHit[] hits = Physics.RaycastAll(ray);
			float nearest = float.MaxValue;
			bool found = false;
			for (int i = 0; i < hits.Length; i++)
			{
				if (hits[i].distance < nearest && IsPartOf(hits[i].collider.transform, terrain.transform))
				{
					nearest = hits[i].distance;
					point = hits[i].point;
					found = true;
				}
			}
			return found;
		}

		/// <summary>The terrain point under the screen point, only where roles may walk (the battle area of AIGridPathFind).</summary>
		public static bool GetClickPointInWalkable(Vector3 screenPos, out Vector3 point)
		{
			if (!GetClickPointInTerrain(screenPos, out point))
			{
				return false;
			}
			AIGridPathFind finder = AIGridPathFind.Instance;
			if (finder == null)
			{
				return false;
			}
			return InRect(point, finder.mLeftDown, finder.mLeftUp, finder.mRightUp, finder.mRightDown);
		}

		private static bool IsPartOf(Transform t, Transform root)
		{
			for (; t != null; t = t.parent)
			{
				if (t == root)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>The battle point under an NGUI widget's world position (a button the effect starts from).</summary>
		public static Vector3 NGUIToWorldPoint(Vector3 uiPosition)
		{
			Camera uiCamera = UICamera.mainCamera;
			Vector3 screenPos = uiCamera != null ? uiCamera.WorldToScreenPoint(uiPosition) : uiPosition;
			Vector3 point;
			if (GetClickPointInTerrain(screenPos, out point))
			{
				return point;
			}
			screenPos.z = 10f;
			return Camera.main.ScreenToWorldPoint(screenPos);
		}

		/// <summary>
		/// A start point for effects thrown in from the lower left of the screen: the point seen at
		/// ratio of the way from the screen's bottom-left corner to the target, at the target's depth.
		/// </summary>
		public static Vector3 NGUIToWorldPointLB(Vector3 target, float ratio)
		{
			Vector3 screenTarget = Camera.main.WorldToScreenPoint(target);
			Vector3 screenPos = new Vector3(screenTarget.x * ratio, screenTarget.y * ratio, screenTarget.z);
			return Camera.main.ScreenToWorldPoint(screenPos);
		}

		#endregion
	}
}
