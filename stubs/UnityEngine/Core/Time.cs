// Stand-in for Unity (UnityEngine): Time, the game clock that UnityHost.Step advances (simulated, so runs are repeatable).
namespace UnityEngine
{
	public static class Time
	{
		static float s_Time, s_DeltaTime, s_Unscaled, s_UnscaledDelta;
		static int s_FrameCount;
		internal static bool s_InFixed;

		public static float time { get { return s_Time; } }
		public static float deltaTime { get { return s_InFixed ? fixedDeltaTime : s_DeltaTime; } }
		public static float unscaledDeltaTime { get { return s_UnscaledDelta; } }
		public static float unscaledTime { get { return s_Unscaled; } }
		/// <summary>
		/// Simulated unscaled time here, not wall-clock time since startup as in Unity.
		/// </summary>
		public static float realtimeSinceStartup { get { return s_Unscaled; } }
		public static int frameCount { get { return s_FrameCount; } }
		public static float fixedDeltaTime { get; set; } = 0.02f;
		public static float timeScale { get; set; } = 1f;

		internal static void Advance(float dt)
		{
			s_FrameCount++;
			s_UnscaledDelta = dt;
			s_Unscaled += dt;
			s_DeltaTime = dt * timeScale;
			s_Time += s_DeltaTime;
		}
		internal static void Reset()
		{
			s_Time = s_DeltaTime = s_Unscaled = s_UnscaledDelta = 0f;
			s_FrameCount = 0;
			fixedDeltaTime = 0.02f;
			timeScale = 1f;
		}
	}
}
