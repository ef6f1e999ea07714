// Part of the stand-in for the Unity engine: Screen and Display (plain data).
namespace UnityEngine
{
	public static class Screen
	{
		public static int width { get; private set; } = 1920;
		public static int height { get; private set; } = 1080;
		public static void SetResolution(int w, int h, bool full) { width = w; height = h; }
	}
}
