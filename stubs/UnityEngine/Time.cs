// Stand-in of the Unity engine for this project: UnityEngine.Time (simulated: each frame is EngineHost.FrameTime long).
namespace UnityEngine {

	public sealed class Time {

		static float s_time;
		static float s_realtime;
		static int s_frameCount;
		static float s_timeScale = 1f;

		public static float time { get { return s_time; } }
		public static float deltaTime { get { return EngineHost.FrameTime * s_timeScale; } }
		/// <summary>
		/// This stub applies no smoothing, unlike Unity.
		/// </summary>
		public static float smoothDeltaTime { get { return deltaTime; } }
		/// <summary>
		/// Grows only as frames advance, not with Unity's real clock.
		/// </summary>
		public static float realtimeSinceStartup { get { return s_realtime; } }
		public static int frameCount { get { return s_frameCount; } }

		public static float timeScale {
			get { return s_timeScale; }
			set { s_timeScale = value; }
		}

		internal static void Advance()
		{
			s_frameCount++;
			s_time += EngineHost.FrameTime * s_timeScale;
			s_realtime += EngineHost.FrameTime;
		}

		internal static void ResetTime()
		{
			s_time = 0f;
			s_realtime = 0f;
			s_frameCount = 0;
			s_timeScale = 1f;
		}
	}
}
