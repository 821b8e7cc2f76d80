using System.Collections.Generic;

namespace Engine.Utility
{
	/// <summary>
	/// Repeating timers on the game clock (Time.realtimeSinceStartup): SetTimer(id, ms, sink) calls sink.OnTimer(id)
	/// every ms milliseconds from CheckTimer, which the owner runs every frame, until KillTimer or Close.
	/// </summary>
	public class TimerAxis
	{
		class Entry
		{
			public uint id;
			public ITimer sink;
			public float interval;
			public float next;
		}

		static TimerAxis instance;
		readonly List<Entry> timers = new List<Entry>();

		public static TimerAxis Instance()
		{
			if (instance == null)
			{
				instance = new TimerAxis();
			}
			return instance;
		}

		/// <summary>Starts (or restarts) the sink's timer with this id.</summary>
		public void SetTimer(uint id, uint ms, ITimer sink)
		{
			KillTimer(id, sink);
			float interval = ms / 1000f;
			timers.Add(new Entry { id = id, sink = sink, interval = interval, next = UnityEngine.Time.realtimeSinceStartup + interval });
		}

		public void KillTimer(uint id, ITimer sink)
		{
			timers.RemoveAll(e => e.id == id && e.sink == sink);
		}

		public void CheckTimer()
		{
			float now = UnityEngine.Time.realtimeSinceStartup;
			foreach (Entry e in timers.ToArray())
			{
				if (now >= e.next && timers.Contains(e))
				{
					e.next = now + e.interval;
					e.sink.OnTimer(e.id);
				}
			}
		}

		/// <summary>Stops every timer.</summary>
		public void Close()
		{
			timers.Clear();
		}
	}
}
