// Stand-in for the engine's Time (UnityEngine): game time advancing at a steady frame rate, one
// step per frame the engine runs (real time included, so runs are repeatable).

namespace UnityEngine
{
	public sealed class Time
	{
		internal static float s_Time;
		internal static float s_RealTime;
		internal static bool s_InFixedStep;

		public static float timeScale = 1f;
		public static float fixedDeltaTime = 0.02f;

		public static int frameCount { get; internal set; }
		public static float time { get { return s_Time; } }
		public static float realtimeSinceStartup { get { return s_RealTime; } }
		public static float deltaTime { get { return s_InFixedStep ? fixedDeltaTime : Engine.frameTime * timeScale; } }
	}
}
