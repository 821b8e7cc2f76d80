// Stand-in for the vp_Timer script (UFPS): delayed callbacks run on game time by a hidden MonoBehaviour.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Each pending timer counts down by Time.deltaTime in the runner's Update, which the first
/// scheduled timer creates. A timer with a delay of zero or less fires on the next Update, not at
/// once. A due timer is marked done and removed before its callback runs, and its exceptions are
/// logged so the rest still fire.
/// </summary>
public class vp_Timer : MonoBehaviour
{
    public delegate void Callback();
    public delegate void ArgCallback(object args);

    internal class Event
    {
        public float remaining;
        public Callback callback;
        public ArgCallback argCallback;
        public object arg;
        public bool paused;
        public bool done;
    }

    public class Handle
    {
        internal Event ev;

        public bool Active { get { return ev != null && !ev.done; } }

        public bool Paused
        {
            get { return Active && ev.paused; }
            set { if (Active) ev.paused = value; }
        }

        public void Cancel()
        {
            if (ev != null)
                ev.done = true;
            ev = null;
        }
    }

    private static vp_Timer _runner;
    private static readonly List<Event> _events = new List<Event>();

    public static void In(float delay, Callback callback, Handle timerHandle = null)
    {
        Schedule(new Event { remaining = delay, callback = callback }, timerHandle);
    }

    public static void In(float delay, ArgCallback callback, object arg, Handle timerHandle = null)
    {
        Schedule(new Event { remaining = delay, argCallback = callback, arg = arg }, timerHandle);
    }

    public static void CancelAll()
    {
        foreach (Event e in _events)
            e.done = true;
        _events.Clear();
    }

    private static void Schedule(Event e, Handle handle)
    {
        if (handle != null)
        {
            // A handle follows one timer at a time: giving it a new timer cancels the old one.
            handle.Cancel();
            handle.ev = e;
        }
        _events.Add(e);
        if (_runner == null)
        {
            GameObject go = new GameObject("vp_Timer");
            go.hideFlags = HideFlags.HideInHierarchy;
            DontDestroyOnLoad(go);
            _runner = go.AddComponent<vp_Timer>();
        }
    }

    void Update()
    {
        float dt = Time.deltaTime;
        // Callbacks may start or cancel timers, so run over a copy.
        foreach (Event e in _events.ToArray())
        {
            if (e.done || e.paused)
                continue;
            e.remaining -= dt;
            if (e.remaining > 0f)
                continue;
            e.done = true;
            _events.Remove(e);
            try
            {
                if (e.callback != null)
                    e.callback();
                else if (e.argCallback != null)
                    e.argCallback(e.arg);
            }
            catch (Exception ex)
            {
                Debug.LogException(ex);
            }
        }
        _events.RemoveAll(e => e.done);
    }
}
