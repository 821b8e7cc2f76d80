// Stand-in for Unity (UnityEngine): coroutines (Coroutine, WaitForSeconds, WaitForEndOfFrame, AsyncOperation) and Invoke, run by UnityHost.Step.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float m_Seconds;
		public WaitForSeconds(float seconds) { m_Seconds = seconds; }
	}

	public sealed class WaitForEndOfFrame : YieldInstruction { }

	public class AsyncOperation : YieldInstruction
	{
		internal bool m_Done;
		internal float m_Progress;
		public bool isDone { get { return m_Done; } }
		public float progress { get { return m_Progress; } }
		public bool allowSceneActivation { get; set; } = true;
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal enum Phase { Update, EndOfFrame }
		internal readonly MonoBehaviour m_Owner;
		internal readonly IEnumerator m_Routine;
		internal readonly string m_MethodName;
		internal readonly Stack<IEnumerator> m_Stack = new Stack<IEnumerator>();
		internal Phase m_Phase;
		internal object m_WaitFor;
		internal float m_ResumeTime;
		internal int m_ResumeFrame;
		internal bool m_Done;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			m_Owner = owner; m_Routine = routine; m_MethodName = methodName;
			m_Stack.Push(routine);
		}

		internal bool Ready()
		{
			if (m_Phase == Phase.EndOfFrame) return false;
			if (Time.frameCount < m_ResumeFrame || Time.time < m_ResumeTime) return false;
			switch (m_WaitFor)
			{
				case Coroutine c: return c.m_Done;
				case WWW w: return w.isDone;
				case AsyncOperation a: return a.isDone;
			}
			return true;
		}

		// Runs the routine to its next yield and records what it waits for.
		internal void Advance()
		{
			m_WaitFor = null; m_ResumeTime = 0f; m_Phase = Phase.Update;
			while (!m_Done)
			{
				if (!Object.Alive(m_Owner)) { m_Done = true; return; }
				IEnumerator top = m_Stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e) { Debug.LogException(e); m_Done = true; return; }
				if (!more)
				{
					m_Stack.Pop();
					if (m_Stack.Count == 0) m_Done = true;
					continue;
				}
				object yielded = top.Current;
				m_ResumeFrame = Time.frameCount + 1;
				switch (yielded)
				{
					case IEnumerator nested: m_Stack.Push(nested); continue;
					case WaitForSeconds w: m_ResumeTime = Time.time + w.m_Seconds; m_ResumeFrame = Time.frameCount; return;
					case WaitForEndOfFrame _: m_Phase = Phase.EndOfFrame; return;
					case Coroutine c: if (c.m_Done) continue; m_WaitFor = c; m_ResumeFrame = Time.frameCount; return;
					default: m_WaitFor = yielded; return;
				}
			}
		}
	}

	internal static class Coroutines
	{
		internal static readonly List<Coroutine> s_All = new List<Coroutine>();

		internal static Coroutine Start(MonoBehaviour mb, IEnumerator routine, string methodName = null)
		{
			if (routine == null) return null;
			if (!mb.m_GameObject.activeInHierarchy || !mb.m_GameObject.m_InScene)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + mb.name + "' is inactive!");
				return null;
			}
			Coroutine co = new Coroutine(mb, routine, methodName);
			s_All.Add(co);
			co.Advance();
			return co;
		}

		internal static void Stop(MonoBehaviour mb, object key)
		{
			foreach (Coroutine co in s_All)
				if (co.m_Owner == (object)mb && (co == (object)key || co.m_Routine == key || (key is string s && co.m_MethodName == s)))
					co.m_Done = true;
		}
		internal static void StopAll(MonoBehaviour mb) { foreach (Coroutine co in s_All) if (co.m_Owner == (object)mb) co.m_Done = true; }

		internal static void Resume(Coroutine.Phase phase)
		{
			foreach (Coroutine co in s_All.ToArray())
			{
				if (co.m_Done) continue;
				if (phase == Coroutine.Phase.EndOfFrame ? co.m_Phase == phase : co.Ready()) co.Advance();
			}
			// A coroutine waiting on one that finished in this pass goes on in the same frame.
			for (bool again = true; again && phase == Coroutine.Phase.Update;)
			{
				again = false;
				foreach (Coroutine co in s_All.ToArray())
					if (!co.m_Done && co.m_WaitFor is Coroutine w && w.m_Done) { co.Advance(); again = true; }
			}
			s_All.RemoveAll(c => c.m_Done);
		}
	}

	internal static class Invokes
	{
		sealed class Entry { public MonoBehaviour Owner; public string Method; public float Time; public float Rate; public bool Dead; }
		static readonly List<Entry> s_All = new List<Entry>();

		internal static void Add(MonoBehaviour mb, string method, float time, float rate)
		{
			s_All.Add(new Entry { Owner = mb, Method = method, Time = UnityEngine.Time.time + time, Rate = rate });
		}
		internal static void Cancel(MonoBehaviour mb, string method)
		{
			foreach (Entry e in s_All) if (e.Owner == (object)mb && (method == null || e.Method == method)) e.Dead = true;
		}
		internal static bool IsInvoking(MonoBehaviour mb, string method)
		{
			foreach (Entry e in s_All) if (!e.Dead && e.Owner == (object)mb && (method == null || e.Method == method)) return true;
			return false;
		}
		internal static void Run()
		{
			foreach (Entry e in s_All.ToArray())
			{
				if (e.Dead || UnityEngine.Time.time < e.Time) continue;
				if (!Object.Alive(e.Owner)) { e.Dead = true; continue; }
				// A repeat rate at or below zero is raised to 1e-4 seconds here; Unity throws when
				// the rate is not above 0.00001.
				if (e.Rate < 0f) e.Dead = true; else e.Time += Math.Max(e.Rate, 1e-4f);
				Messages.Call(e.Owner, e.Method, null, true);
			}
			s_All.RemoveAll(e => e.Dead);
		}
		internal static void Clear() { s_All.Clear(); }
	}
}
