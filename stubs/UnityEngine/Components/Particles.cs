// Stand-in for Unity (UnityEngine): ParticleSystem (legacy property API) and ParticleEmitter, keeping their values; no particles are simulated.
using System;

namespace UnityEngine
{
	public class ParticleSystem : Component
	{
		// A system that does not loop plays for its delay, these five seconds, and five more for its last particles to die.
		const float Duration = 5f, Lifetime = 5f;
		[NonSerialized] bool m_Playing, m_Paused;
		[NonSerialized] float m_StartedAt, m_PausedAt;

		public bool playOnAwake { get; set; } = true;
		public bool loop { get; set; } = true;
		public float startDelay { get; set; }
		public float startSpeed { get; set; } = 5f;
		public float startSize { get; set; } = 1f;
		public int particleCount { get { return 0; } }

		bool Finished { get { return !loop && (m_Paused ? m_PausedAt : Time.time) - m_StartedAt >= startDelay + Duration + Lifetime; } }
		public bool isPlaying { get { return m_Playing && !m_Paused && !Finished; } }
		public bool IsAlive() { return IsAlive(true); }
		public bool IsAlive(bool withChildren) { return (m_Playing || m_Paused) && !Finished; }

		// Each of these also acts on the systems below this one, as Unity's default does.
		public void Play() { Play(true); }
		public void Play(bool withChildren)
		{
			if (m_Paused) { m_StartedAt += Time.time - m_PausedAt; m_Paused = false; }
			else if (!isPlaying) m_StartedAt = Time.time;
			m_Playing = true;
			if (withChildren) foreach (ParticleSystem p in Children()) p.Play(false);
		}
		public void Stop() { Stop(true); }
		public void Stop(bool withChildren)
		{
			m_Playing = false; m_Paused = false;
			if (withChildren) foreach (ParticleSystem p in Children()) p.Stop(false);
		}
		public void Pause() { Pause(true); }
		public void Pause(bool withChildren)
		{
			if (isPlaying) { m_Paused = true; m_PausedAt = Time.time; }
			if (withChildren) foreach (ParticleSystem p in Children()) p.Pause(false);
		}
		// There are no particles to remove.
		public void Clear() { }
		public void Clear(bool withChildren) { }

		ParticleSystem[] Children()
		{
			return Array.FindAll(GetComponentsInChildren<ParticleSystem>(true), p => !ReferenceEquals(p, this));
		}

		protected internal override void OnEngineAwake()
		{
			if (playOnAwake && gameObject.activeInHierarchy) Play(false);
		}
	}

	public class ParticleEmitter : Component
	{
		public bool enabled { get; set; } = true;
	}
}
