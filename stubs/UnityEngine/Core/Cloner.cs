// Stand-in for Unity (UnityEngine): what Object.Instantiate does — copy a GameObject tree with its components' field values,
// pointing references into the copied tree at the copies. Fields marked [NonSerialized] keep the values the constructor gave.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	internal static class Cloner
	{
		const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		static readonly Dictionary<Type, FieldInfo[]> s_Fields = new Dictionary<Type, FieldInfo[]>();

		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			if (!Object.Alive(original)) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject src = original as GameObject ?? (original as Component)?.m_GameObject;
			if (src == null) return original.CloneAsset();

			Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			GameObject copy = null;
			UnityHost.RunDeferred(() =>
			{
				copy = CopyTree(src, null, map);
				copy.m_Name = src.m_Name + "(Clone)";
				Transform t = copy.m_Transform;
				if (position.HasValue) { t.position = position.Value; t.rotation = rotation.Value; }
				foreach (KeyValuePair<object, object> kv in new List<KeyValuePair<object, object>>(map))
					if (kv.Key is Component from && !(from is Transform)) CopyFields(from, kv.Value, from.GetType(), map, 0);
				copy.m_InScene = !UnityHost.BuildingPrefab;
				SetInScene(copy.m_Transform, copy.m_InScene);
				List<Component> all = new List<Component>();
				copy.Collect(typeof(Component), all, true, true);
				foreach (Component c in all) UnityHost.ComponentAdded(c);
			});
			return (Object)map[original];
		}

		static void SetInScene(Transform t, bool inScene)
		{
			t.m_GameObject.m_InScene = inScene;
			foreach (Transform c in t.m_Children) SetInScene(c, inScene);
		}

		static GameObject CopyTree(GameObject src, Transform parent, Dictionary<object, object> map)
		{
			GameObject go = new GameObject(src.m_Name, false);
			map[src] = go;
			map[src.m_Transform] = go.m_Transform;
			go.m_ActiveSelf = src.m_ActiveSelf;
			go.layer = src.layer;
			go.tag = src.tag;
			Transform t = go.m_Transform;
			t.localPosition = src.m_Transform.localPosition;
			t.localRotation = src.m_Transform.localRotation;
			t.localScale = src.m_Transform.localScale;
			if (parent != null) { t.m_Parent = parent; parent.m_Children.Add(t); }
			foreach (Component c in src.m_Components)
			{
				if (c is Transform || !Object.Alive(c)) continue;
				Component n = (Component)GameObject.CreateInstance(c.GetType());
				n.m_GameObject = go;
				go.m_Components.Add(n);
				map[c] = n;
			}
			foreach (Transform child in src.m_Transform.m_Children)
				if (Object.Alive(child)) CopyTree(child.m_GameObject, t, map);
			return go;
		}

		static FieldInfo[] FieldsOf(Type type)
		{
			if (s_Fields.TryGetValue(type, out FieldInfo[] fs)) return fs;
			List<FieldInfo> list = new List<FieldInfo>();
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(Flags))
					if (!f.IsNotSerialized && !f.IsInitOnly && !f.IsLiteral) list.Add(f);
			if (typeof(Behaviour).IsAssignableFrom(type)) list.Add(typeof(Behaviour).GetField("m_Enabled", BindingFlags.Instance | BindingFlags.NonPublic));
			fs = list.ToArray();
			s_Fields[type] = fs;
			return fs;
		}

		static void CopyFields(object from, object to, Type type, Dictionary<object, object> map, int depth)
		{
			foreach (FieldInfo f in FieldsOf(type)) f.SetValue(to, CopyValue(f.GetValue(from), map, depth));
		}

		static object CopyValue(object v, Dictionary<object, object> map, int depth)
		{
			if (v == null) return null;
			if (v is Object o) return map.TryGetValue(o, out object m) ? m : o;
			Type t = v.GetType();
			if (t.IsPrimitive || t.IsEnum || v is string || t.IsValueType || v is Delegate || depth > 8) return v;
			if (map.TryGetValue(v, out object done)) return done;
			if (v is Array a)
			{
				Array na = Array.CreateInstance(t.GetElementType(), a.Length);
				map[v] = na;
				for (int i = 0; i < a.Length; i++) na.SetValue(CopyValue(a.GetValue(i), map, depth + 1), i);
				return na;
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList nl = (IList)Activator.CreateInstance(t);
				map[v] = nl;
				foreach (object e in (IList)v) nl.Add(CopyValue(e, map, depth + 1));
				return nl;
			}
			if (t.IsSerializable && t.Assembly != typeof(object).Assembly)
			{
				object n = GameObject.CreateInstance(t);
				map[v] = n;
				CopyFields(v, n, t, map, depth + 1);
				return n;
			}
			// Any other object, such as a Dictionary or a class not marked [Serializable], is
			// shared by reference between original and copy. Unity does not serialize such fields,
			// so its clone would get its own initial value.
			return v;
		}
	}
}
