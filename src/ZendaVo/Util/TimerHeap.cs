using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace ZendaVo.Util
{
	/// <summary>
	/// Millisecond timers kept in a min-heap by due time and fired from Tick (called once a frame
	/// by TouchControl). Times are real time, so they run on while the game is paused or slowed.
	/// AddTimer returns the timer's id (never 0, which callers use for "no timer"); DelTimer
	/// cancels it. A timer fires first after start ms, then every interval ms; an interval of 0
	/// fires once. The generic form may also give a count of firings (0 = until deleted).
	/// </summary>
	public static class TimerHeap
	{
		private class TimerData
		{
			public uint id;
			public long dueMs;
			public int intervalMs;
			public int timesLeft;
			public long order;
			public Action action;
		}

		private static readonly Stopwatch _clock = Stopwatch.StartNew();
		private static readonly List<TimerData> _heap = new List<TimerData>();
		private static readonly HashSet<uint> _deleted = new HashSet<uint>();
		private static uint _nextId = 0;
		private static long _nextOrder = 0;

		public static uint AddTimer(uint start, int interval, Action handler)
		{
			return Add(start, interval, 0, handler);
		}

		public static uint AddTimer<T>(uint start, int interval, Action<T> handler, T arg, int times = 0)
		{
			return Add(start, interval, times, () => handler(arg));
		}

		public static void DelTimer(uint id)
		{
			for (int i = 0; i < _heap.Count; i++)
			{
				if (_heap[i].id == id)
				{
					_deleted.Add(id);
					return;
				}
			}
		}

		public static void Tick()
		{
			long now = _clock.ElapsedMilliseconds;
			while (_heap.Count > 0 && _heap[0].dueMs <= now)
			{
				TimerData t = Pop();
				if (_deleted.Remove(t.id))
				{
					continue;
				}
				bool again = t.intervalMs > 0 && t.timesLeft != 1;
				if (again)
				{
					if (t.timesLeft > 1)
					{
						t.timesLeft--;
					}
					t.dueMs += t.intervalMs;
					// A late frame does not make a repeating timer fire in a burst to catch up.
					if (t.dueMs <= now)
					{
						t.dueMs = now + t.intervalMs;
					}
					t.order = _nextOrder++;
					Push(t);
				}
				try
				{
					t.action();
				}
				catch (Exception e)
				{
					UnityEngine.Debug.LogError("TimerHeap: " + e);
				}
			}
		}

		private static uint Add(uint start, int interval, int times, Action action)
		{
			if (action == null)
			{
				return 0;
			}
			_nextId++;
			if (_nextId == 0)
			{
				_nextId = 1;
			}
			Push(new TimerData
			{
				id = _nextId,
				dueMs = _clock.ElapsedMilliseconds + start,
				intervalMs = interval,
				timesLeft = times,
				order = _nextOrder++,
				action = action
			});
			return _nextId;
		}

		// Earlier due time first; timers due together fire in the order they were added.
		private static bool Before(TimerData a, TimerData b)
		{
			return a.dueMs < b.dueMs || (a.dueMs == b.dueMs && a.order < b.order);
		}

		private static void Push(TimerData t)
		{
			_heap.Add(t);
			int i = _heap.Count - 1;
			while (i > 0)
			{
				int parent = (i - 1) / 2;
				if (!Before(_heap[i], _heap[parent]))
				{
					break;
				}
				TimerData tmp = _heap[i]; _heap[i] = _heap[parent]; _heap[parent] = tmp;
				i = parent;
			}
		}

		private static TimerData Pop()
		{
			TimerData top = _heap[0];
			int last = _heap.Count - 1;
			_heap[0] = _heap[last];
			_heap.RemoveAt(last);
			int i = 0;
			while (true)
			{
				int left = i * 2 + 1;
				int right = left + 1;
				int smallest = i;
				if (left < _heap.Count && Before(_heap[left], _heap[smallest])) smallest = left;
				if (right < _heap.Count && Before(_heap[right], _heap[smallest])) smallest = right;
				if (smallest == i)
				{
					break;
				}
				TimerData tmp = _heap[i]; _heap[i] = _heap[smallest]; _heap[smallest] = tmp;
				i = smallest;
			}
			return top;
		}
	}
}
