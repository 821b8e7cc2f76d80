// Stand-in for NGUI: EventDelegate, a callback (a delegate, or a method named on a component) kept in lists.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

[Serializable]
public class EventDelegate
{
	public delegate void Callback();

	// Like Unity, a copy made by Instantiate does not carry the delegate.
	[NonSerialized] Callback mCallback;
	MonoBehaviour mTarget;
	string mMethodName;

	public EventDelegate(Callback call)
	{
		mCallback = call;
	}

	public EventDelegate(MonoBehaviour target, string methodName)
	{
		mTarget = target;
		mMethodName = methodName;
	}

	public bool isValid
	{
		get { return mCallback != null || (mTarget != null && !string.IsNullOrEmpty(mMethodName)); }
	}

	// Runs the callback; returns false when there is nothing to run.
	public bool Execute()
	{
		if (mCallback != null)
		{
			mCallback();
			return true;
		}
		if (mTarget == null || string.IsNullOrEmpty(mMethodName)) return false;
		const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		for (Type t = mTarget.GetType(); t != null; t = t.BaseType)
		{
			MethodInfo mi = t.GetMethod(mMethodName, flags, null, Type.EmptyTypes, null);
			if (mi != null)
			{
				mi.Invoke(mTarget, null);
				return true;
			}
		}
		return false;
	}

	public override bool Equals(object obj)
	{
		EventDelegate other = obj as EventDelegate;
		if (other == null) return false;
		if (mCallback != null || other.mCallback != null) return Equals(mCallback, other.mCallback);
		return ReferenceEquals(mTarget, other.mTarget) && mMethodName == other.mMethodName;
	}

	public override int GetHashCode()
	{
		if (mCallback != null) return mCallback.GetHashCode();
		return mMethodName != null ? mMethodName.GetHashCode() : 0;
	}

	// Adds the callback unless an equal one is already in the list; returns the one in the list.
	public static EventDelegate Add(List<EventDelegate> list, Callback callback)
	{
		return Add(list, new EventDelegate(callback));
	}

	public static EventDelegate Add(List<EventDelegate> list, EventDelegate ev)
	{
		if (list == null || ev == null) return null;
		foreach (EventDelegate d in list)
			if (ev.Equals(d)) return d;
		list.Add(ev);
		return ev;
	}

	// Replaces the whole list with the one callback.
	public static void Set(List<EventDelegate> list, Callback callback)
	{
		Set(list, new EventDelegate(callback));
	}

	public static void Set(List<EventDelegate> list, EventDelegate ev)
	{
		if (list == null) return;
		list.Clear();
		if (ev != null) list.Add(ev);
	}

	public static bool Remove(List<EventDelegate> list, EventDelegate ev)
	{
		if (list == null || ev == null) return false;
		for (int i = 0; i < list.Count; ++i)
		{
			if (ev.Equals(list[i]))
			{
				list.RemoveAt(i);
				return true;
			}
		}
		return false;
	}

	// Runs every delegate of the list; delegates may change the list while it runs.
	public static void Execute(List<EventDelegate> list)
	{
		if (list == null) return;
		foreach (EventDelegate d in list.ToArray())
			if (d != null) d.Execute();
	}
}
