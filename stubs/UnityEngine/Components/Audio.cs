// Stand-in for Unity (UnityEngine): AudioSource, AudioClip and AudioListener, keeping their values; a played clip counts as playing for its length and its time runs with it.
using System;

namespace UnityEngine
{
	public class AudioClip : Object
	{
		public AudioClip() { }
		// Settable so that a host can give placeholder clips their real lengths.
		public float length { get; set; } = 1f;
	}

	public class AudioListener : Behaviour { }

	// Sound time is not scaled by Time.timeScale, as in Unity.
	public class AudioSource : Behaviour
	{
		[NonSerialized] bool m_Playing, m_Paused;
		[NonSerialized] float m_StartedAt, m_PausedAt;

		public AudioClip clip { get; set; }
		public bool loop { get; set; }
		public float volume { get; set; } = 1f;
		public bool mute { get; set; }

		public bool isPlaying
		{
			get { return m_Playing && !m_Paused && clip != null && (loop || Time.unscaledTime - m_StartedAt < clip.length); }
		}
		// Where the clip is; 0 once stopped or played to its end, as in Unity.
		public float time
		{
			get { return isPlaying ? (Time.unscaledTime - m_StartedAt) % clip.length : m_Paused ? m_PausedAt - m_StartedAt : 0f; }
		}
		// From the start, or on from where Pause left it.
		public void Play()
		{
			if (m_Paused) m_StartedAt += Time.unscaledTime - m_PausedAt;
			else m_StartedAt = Time.unscaledTime;
			m_Playing = true; m_Paused = false;
		}
		public void Stop() { m_Playing = false; m_Paused = false; }
		public void Pause()
		{
			if (isPlaying) { m_Paused = true; m_PausedAt = Time.unscaledTime; }
		}
	}
}
