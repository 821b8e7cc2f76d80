// Stand-in for Unity (UnityEngine): legacy Animation with its clips and states, played for each clip's length as game time passes; Animator keeping its parameters.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum WrapMode { Default = 0, Once = 1, Loop = 2, PingPong = 4, ClampForever = 8 }

	public class AnimationClip : Object
	{
		public AnimationClip() { }
		// Settable so that a host can give placeholder clips their real lengths.
		public float length { get; set; } = 1f;
	}

	public class AnimationState
	{
		readonly Animation m_Owner;
		internal float m_Time;
		bool m_Enabled;
		float m_Speed = 1f;

		internal AnimationState(Animation owner, AnimationClip clip, string name)
		{
			m_Owner = owner; this.clip = clip; this.name = name;
			wrapMode = owner.wrapMode;
		}

		// Like Unity's tracked references: a state tests true while it exists.
		public static implicit operator bool(AnimationState s) { return (object)s != null; }

		public AnimationClip clip { get; }
		public string name { get; set; }
		public float length { get { return clip != null ? clip.length : 0f; } }
		public WrapMode wrapMode { get; set; }
		public float weight { get; set; }
		public bool enabled { get { m_Owner.Advance(); return m_Enabled; } set { m_Owner.Advance(); m_Enabled = value; } }
		public float time { get { m_Owner.Advance(); return m_Time; } set { m_Owner.Advance(); m_Time = value; } }
		public float normalizedTime
		{
			get { float l = length; return l > 0f ? time / l : 0f; }
			set { time = value * length; }
		}
		public float speed { get { return m_Speed; } set { m_Owner.Advance(); m_Speed = value; } }
		// Clip lengths per second.
		public float normalizedSpeed
		{
			get { float l = length; return l > 0f ? speed / l : 0f; }
			set { speed = value * length; }
		}

		internal bool Running { get { return m_Enabled; } }
		internal void Start() { m_Enabled = true; weight = 1f; }
		internal void Halt() { m_Enabled = false; m_Time = 0f; weight = 0f; }

		// Moves time on by dt; a state that plays once stops (and rewinds) at the end of its clip.
		internal void Step(float dt)
		{
			if (!m_Enabled) return;
			m_Time += dt * m_Speed;
			bool once = wrapMode == WrapMode.Default || wrapMode == WrapMode.Once;
			if (once && (m_Speed >= 0f ? m_Time >= length : m_Time <= 0f)) Halt();
		}
	}

	public class Animation : Behaviour, IEnumerable
	{
		// Clips are kept in order in lists that Instantiate copies; the states are made from them per component.
		List<AnimationClip> m_Clips = new List<AnimationClip>();
		List<string> m_ClipNames = new List<string>();
		WrapMode m_WrapMode;
		[NonSerialized] List<AnimationState> m_States;
		[NonSerialized] float m_LastTime = -1f;

		public AnimationClip clip { get; set; }
		// Also sets the wrap mode of every state.
		public WrapMode wrapMode
		{
			get { return m_WrapMode; }
			set { m_WrapMode = value; foreach (AnimationState s in States) s.wrapMode = value; }
		}

		List<AnimationState> States
		{
			get
			{
				if (m_States == null)
				{
					m_States = new List<AnimationState>();
					for (int i = 0; i < m_Clips.Count; i++) m_States.Add(new AnimationState(this, m_Clips[i], m_ClipNames[i]));
				}
				return m_States;
			}
		}

		// The game time passed since the last look is played on every enabled state (only while the component is live).
		internal void Advance()
		{
			float now = Time.time;
			float dt = m_LastTime < 0f ? 0f : now - m_LastTime;
			m_LastTime = now;
			if (dt <= 0f || !enabled || gameObject == null || !gameObject.activeInHierarchy) return;
			foreach (AnimationState s in States) s.Step(dt);
		}

		AnimationState Find(string name)
		{
			foreach (AnimationState s in States) if (s.name == name) return s;
			return null;
		}

		public AnimationState this[string name] { get { Advance(); return Find(name); } }
		public IEnumerator GetEnumerator() { Advance(); return States.ToArray().GetEnumerator(); }

		public void AddClip(AnimationClip clip, string newName)
		{
			Advance();
			int i = m_ClipNames.IndexOf(newName);
			if (i >= 0) { m_Clips.RemoveAt(i); m_ClipNames.RemoveAt(i); States.RemoveAll(s => s.name == newName); }
			m_Clips.Add(clip);
			m_ClipNames.Add(newName);
			States.Add(new AnimationState(this, clip, newName));
			if (this.clip == null) this.clip = clip;
		}
		public AnimationClip GetClip(string name) { AnimationState s = Find(name); return s != null ? s.clip : null; }

		public bool isPlaying { get { Advance(); foreach (AnimationState s in States) if (s.Running) return true; return false; } }
		public bool IsPlaying(string name) { Advance(); AnimationState s = Find(name); return s != null && s.Running; }

		// The default clip.
		public bool Play()
		{
			if (clip == null) return false;
			foreach (AnimationState s in States) if (s.clip == clip) return Play(s.name);
			AddClip(clip, clip.name);
			return Play(clip.name);
		}
		// Stops the others; a state already playing goes on from where it is.
		public bool Play(string animation)
		{
			Advance();
			AnimationState st = Find(animation);
			if (st == null) return false;
			foreach (AnimationState s in States) if (s != st) s.Halt();
			st.Start();
			return true;
		}
		// No blending: a cross-fade switches at once.
		public void CrossFade(string animation) { Play(animation); }
		public void CrossFade(string animation, float fadeLength) { Play(animation); }

		public void Stop() { Advance(); foreach (AnimationState s in States) s.Halt(); }
		public void Stop(string name) { Advance(); AnimationState s = Find(name); if (s != null) s.Halt(); }
		// No poses are computed: sampling only brings the states up to date.
		public void Sample() { Advance(); }

		// Plays the default clip when it comes alive, as Unity's "play automatically" does.
		protected internal override void OnEngineAwake()
		{
			if (clip != null && enabled && gameObject.activeInHierarchy) Play();
		}
	}

	public struct AnimatorStateInfo
	{
		internal string m_Name;
		internal float m_NormalizedTime;
		public bool IsName(string name) { return name == m_Name; }
		public float normalizedTime { get { return m_NormalizedTime; } }
		public float length { get { return 1f; } }
	}

	// No state machine data: parameters are kept, and the state is the one last played, taken as one second long.
	public class Animator : Behaviour
	{
		[NonSerialized] Dictionary<string, object> m_Params;
		[NonSerialized] string m_State;
		[NonSerialized] float m_StateStart;

		public float speed { get; set; } = 1f;

		Dictionary<string, object> Params { get { return m_Params ?? (m_Params = new Dictionary<string, object>()); } }
		T Get<T>(string name) { object v; return Params.TryGetValue(name, out v) && v is T ? (T)v : default(T); }

		public void SetBool(string name, bool value) { Params[name] = value; }
		public bool GetBool(string name) { return Get<bool>(name); }
		public void SetFloat(string name, float value) { Params[name] = value; }
		public float GetFloat(string name) { return Get<float>(name); }
		public void SetInteger(string name, int value) { Params[name] = value; }
		public int GetInteger(string name) { return Get<int>(name); }
		public void SetTrigger(string name) { Params[name] = true; }

		public void Play(string stateName, int layer, float normalizedTime)
		{
			m_State = stateName;
			m_StateStart = Time.time - (float.IsNegativeInfinity(normalizedTime) ? 0f : normalizedTime) / Math.Max(speed, 1e-6f);
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
		{
			AnimatorStateInfo i = new AnimatorStateInfo();
			i.m_Name = m_State;
			i.m_NormalizedTime = m_State == null ? 0f : (Time.time - m_StateStart) * speed;
			return i;
		}
	}
}
