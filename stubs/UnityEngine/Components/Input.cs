// Stand-in for Unity (UnityEngine): Input with no device — nothing is pressed or touched unless a caller (a host or a test) sets it.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TouchPhase { Began = 0, Moved = 1, Stationary = 2, Ended = 3, Canceled = 4 }

	public struct Touch
	{
		public int fingerId { get; set; }
		public Vector2 position { get; set; }
		public TouchPhase phase { get; set; }
	}

	public enum KeyCode
	{
		None = 0, Escape = 27,
		Mouse0 = 323, Mouse1, Mouse2, Mouse3, Mouse4, Mouse5, Mouse6
	}

	public static class Input
	{
		// Key -> frame it went down; key -> frame it went up (GetKeyDown/Up are true during that frame).
		static readonly Dictionary<KeyCode, int> s_Down = new Dictionary<KeyCode, int>();
		static readonly Dictionary<KeyCode, int> s_Up = new Dictionary<KeyCode, int>();
		static readonly Dictionary<string, float> s_Axes = new Dictionary<string, float>();
		static Touch[] s_Touches = new Touch[0];

		public static Vector3 mousePosition { get; set; }
		public static int touchCount { get { return s_Touches.Length; } }
		public static Touch GetTouch(int index) { return s_Touches[index]; }

		public static bool GetKey(KeyCode key) { return s_Down.ContainsKey(key); }
		public static bool GetKeyDown(KeyCode key) { int f; return s_Down.TryGetValue(key, out f) && f == Time.frameCount; }
		public static bool GetKeyUp(KeyCode key) { int f; return s_Up.TryGetValue(key, out f) && f == Time.frameCount; }
		public static bool GetMouseButton(int button) { return GetKey(KeyCode.Mouse0 + button); }
		public static bool GetMouseButtonDown(int button) { return GetKeyDown(KeyCode.Mouse0 + button); }
		public static bool GetMouseButtonUp(int button) { return GetKeyUp(KeyCode.Mouse0 + button); }
		public static float GetAxis(string axisName) { float v; return s_Axes.TryGetValue(axisName, out v) ? v : 0f; }

		// For a host or test: press or release a key or mouse button (KeyCode.Mouse0 + n); it takes effect when the next frame starts.
		public static void SetKey(KeyCode key, bool pressed) { s_Pending.Add(new KeyValuePair<KeyCode, bool>(key, pressed)); }

		static readonly List<KeyValuePair<KeyCode, bool>> s_Pending = new List<KeyValuePair<KeyCode, bool>>();
		static Input() { UnityHost.FrameStarted += ApplyPending; }
		static void ApplyPending()
		{
			foreach (KeyValuePair<KeyCode, bool> p in s_Pending)
			{
				if (p.Value) { if (!s_Down.ContainsKey(p.Key)) s_Down[p.Key] = Time.frameCount; s_Up.Remove(p.Key); }
				else if (s_Down.Remove(p.Key)) s_Up[p.Key] = Time.frameCount;
			}
			s_Pending.Clear();
		}
		public static void SetAxis(string axisName, float value) { s_Axes[axisName] = value; }
		public static void SetTouches(params Touch[] touches) { s_Touches = touches == null ? new Touch[0] : (Touch[])touches.Clone(); }
	}
}
