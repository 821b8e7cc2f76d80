// Stand-in for Unity (UnityEngine): the engine's message dispatch (Awake, Update, SendMessage, ...) found by reflection and cached per type.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	internal static class Messages
	{
		const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		static readonly Dictionary<(Type, string), MethodInfo> s_Cache = new Dictionary<(Type, string), MethodInfo>();

		internal static MethodInfo Find(Type type, string name)
		{
			if (s_Cache.TryGetValue((type, name), out MethodInfo m)) return m;
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
			{
				foreach (MethodInfo mi in t.GetMethods(Flags))
					if (mi.Name == name && mi.GetParameters().Length <= 1 && !mi.IsGenericMethodDefinition) { m = mi; break; }
				if (m != null) break;
			}
			s_Cache[(type, name)] = m;
			return m;
		}

		// Calls a message on one object; the exception of a receiver is logged, as Unity does.
		internal static object Call(object target, string name, object arg, bool logMissing)
		{
			MethodInfo m = Find(target.GetType(), name);
			if (m == null)
			{
				if (logMissing) Debug.LogError("Method " + name + " not found on " + target);
				return null;
			}
			return Invoke(target, m, arg);
		}

		internal static object Invoke(object target, MethodInfo m, object arg)
		{
			try
			{
				ParameterInfo[] ps = m.GetParameters();
				return m.Invoke(target, ps.Length == 0 ? null : new object[] { arg ?? (ps[0].ParameterType.IsValueType ? Activator.CreateInstance(ps[0].ParameterType) : null) });
			}
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); }
			catch (Exception e) { Debug.LogException(e); }
			return null;
		}

		// SendMessage: every MonoBehaviour on the object that has the method, enabled or not.
		internal static bool Send(GameObject go, string name, object arg)
		{
			bool any = false;
			foreach (Component c in go.m_Components.ToArray())
			{
				if (!(c is MonoBehaviour) || !Object.Alive(c)) continue;
				MethodInfo m = Find(c.GetType(), name);
				if (m == null) continue;
				any = true;
				Invoke(c, m, arg);
			}
			return any;
		}
	}
}
