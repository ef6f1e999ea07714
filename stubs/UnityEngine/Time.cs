// Part of the stand-in for the Unity engine: Time, the player loop's own simulated clock.
namespace UnityEngine
{
	public static class Time
	{
		internal static float s_Time, s_UnscaledTime, s_DeltaTime = 1f / 30, s_UnscaledDeltaTime = 1f / 30;
		internal static int s_FrameCount;
		public static float time { get { return s_Time; } }
		public static float realtimeSinceStartup { get { return s_UnscaledTime; } }
		public static float deltaTime { get { return s_DeltaTime; } }
		public static float timeScale { get; set; } = 1f;
		public static int frameCount { get { return s_FrameCount; } }
	}
}
