// Part of the stand-in for the Unity engine: Input (no touch or keys; the mouse only in a tap the host makes, PlayerHost.Tap).
namespace UnityEngine
{
	public enum TouchPhase { Began = 0, Moved = 1, Stationary = 2, Ended = 3, Canceled = 4 }
	public enum KeyCode { None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32 }

	public struct Touch
	{
		public Vector2 position { get; set; }
		public TouchPhase phase { get; set; }
	}

	public static class Input
	{
		public static Vector3 mousePosition { get; internal set; }
		public static int touchCount { get { return 0; } }
		public static Touch GetTouch(int index) { throw new System.ArgumentException("Index out of bounds."); }
		// the frame of the host's tap: the left button goes down and up again within it
		internal static int s_TapFrame = -1;
		public static bool GetMouseButton(int button) { return button == 0 && Time.frameCount == s_TapFrame; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && Time.frameCount == s_TapFrame; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && Time.frameCount == s_TapFrame; }
		public static bool GetKeyDown(KeyCode key) { return false; }
		public static float GetAxis(string axisName) { return 0; }
	}

	public static class GUI
	{
		public static void Label(Rect position, string text) { }
		public static bool Button(Rect position, string text) { return false; }
		public static string TextField(Rect position, string text) { return text; }
	}
}
