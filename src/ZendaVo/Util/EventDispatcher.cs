using System;
using System.Collections.Generic;
using UnityEngine;

namespace ZendaVo.Util
{
	/// <summary>
	/// The game's event bus. Listeners are kept per event name, in the order they were added, and
	/// run at once (synchronously) inside TriggerEvent, so a listener can still change an argument
	/// (a DamageInfo, say) before the caller goes on. A listener is removed by delegate equality,
	/// so a new delegate of the same method and target removes the old one. A listener whose
	/// parameters don't accept the arguments of a trigger is skipped with a warning; parameter
	/// types may be base types of the arguments (an Action&lt;SkillBase&gt; hears a SkillTiaoYue).
	/// </summary>
	public static class EventDispatcher
	{
		private static readonly Dictionary<string, List<Delegate>> _listeners = new Dictionary<string, List<Delegate>>();

		private static void Add(string eventType, Delegate handler)
		{
			if (eventType == null || handler == null)
			{
				return;
			}
			List<Delegate> list;
			if (!_listeners.TryGetValue(eventType, out list))
			{
				list = new List<Delegate>();
				_listeners.Add(eventType, list);
			}
			if (!list.Contains(handler))
			{
				list.Add(handler);
			}
		}

		private static void Remove(string eventType, Delegate handler)
		{
			List<Delegate> list;
			if (eventType != null && handler != null && _listeners.TryGetValue(eventType, out list))
			{
				list.Remove(handler);
				if (list.Count == 0)
				{
					_listeners.Remove(eventType);
				}
			}
		}

		// A copy, so listeners may add or remove listeners while the event runs.
		private static Delegate[] Get(string eventType)
		{
			List<Delegate> list;
			if (eventType != null && _listeners.TryGetValue(eventType, out list))
			{
				return list.ToArray();
			}
			return null;
		}

		private static void Mismatch(string eventType, Delegate handler)
		{
			Debug.LogWarning(string.Format("EventDispatcher: listener {0} of '{1}' does not take the arguments of this trigger", handler.Method.Name, eventType));
		}

		public static void AddEventListener(string eventType, Action handler) { Add(eventType, handler); }
		public static void AddEventListener<T>(string eventType, Action<T> handler) { Add(eventType, handler); }
		public static void AddEventListener<T, U>(string eventType, Action<T, U> handler) { Add(eventType, handler); }
		public static void AddEventListener<T, U, V>(string eventType, Action<T, U, V> handler) { Add(eventType, handler); }
		public static void AddEventListener<T, U, V, W>(string eventType, Action<T, U, V, W> handler) { Add(eventType, handler); }

		public static void RemoveEventListener(string eventType, Action handler) { Remove(eventType, handler); }
		public static void RemoveEventListener<T>(string eventType, Action<T> handler) { Remove(eventType, handler); }
		public static void RemoveEventListener<T, U>(string eventType, Action<T, U> handler) { Remove(eventType, handler); }
		public static void RemoveEventListener<T, U, V>(string eventType, Action<T, U, V> handler) { Remove(eventType, handler); }
		public static void RemoveEventListener<T, U, V, W>(string eventType, Action<T, U, V, W> handler) { Remove(eventType, handler); }

		public static void TriggerEvent(string eventType)
		{
			Delegate[] handlers = Get(eventType);
			if (handlers == null) return;
			foreach (Delegate d in handlers)
			{
				Action a = d as Action;
				if (a != null) a(); else Mismatch(eventType, d);
			}
		}

		public static void TriggerEvent<T>(string eventType, T arg1)
		{
			Delegate[] handlers = Get(eventType);
			if (handlers == null) return;
			foreach (Delegate d in handlers)
			{
				Action<T> a = d as Action<T>;
				if (a != null) a(arg1); else Mismatch(eventType, d);
			}
		}

		public static void TriggerEvent<T, U>(string eventType, T arg1, U arg2)
		{
			Delegate[] handlers = Get(eventType);
			if (handlers == null) return;
			foreach (Delegate d in handlers)
			{
				Action<T, U> a = d as Action<T, U>;
				if (a != null) a(arg1, arg2); else Mismatch(eventType, d);
			}
		}

		public static void TriggerEvent<T, U, V>(string eventType, T arg1, U arg2, V arg3 = default(V))
		{
			Delegate[] handlers = Get(eventType);
			if (handlers == null) return;
			foreach (Delegate d in handlers)
			{
				Action<T, U, V> a = d as Action<T, U, V>;
				if (a != null) a(arg1, arg2, arg3); else Mismatch(eventType, d);
			}
		}

		public static void TriggerEvent<T, U, V, W>(string eventType, T arg1, U arg2, V arg3, W arg4)
		{
			Delegate[] handlers = Get(eventType);
			if (handlers == null) return;
			foreach (Delegate d in handlers)
			{
				Action<T, U, V, W> a = d as Action<T, U, V, W>;
				if (a != null) a(arg1, arg2, arg3, arg4); else Mismatch(eventType, d);
			}
		}
	}
}
