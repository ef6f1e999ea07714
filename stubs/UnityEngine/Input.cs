// Part of the stand-in for the Unity engine: Input (no touch or keys; the mouse only in a tap or a drag the host makes, PlayerHost.Tap/Drag).
namespace UnityEngine
{
	public enum TouchPhase { Began = 0, Moved = 1, Stationary = 2, Ended = 3, Canceled = 4 }
	public enum KeyCode { None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32 }

	public struct Touch
	{
		public Vector2 position { get; set; }
		public TouchPhase phase { get; set; }
		public int fingerId { get; set; }
	}

	public static class Input
	{
		// the pointer: at s_From in the press frame, moving linearly to s_To at the release frame (a tap: both the same)
		internal static Vector3 s_From, s_To;
		public static Vector3 mousePosition
		{
			get { return s_UpFrame > s_TapFrame ? s_From + (s_To - s_From) * Mathf.Clamp01((Time.frameCount - s_TapFrame) / (float)(s_UpFrame - s_TapFrame)) : s_To; }
		}
		public static int touchCount { get { return 0; } }
		public static Touch GetTouch(int index) { throw new System.ArgumentException("Index out of bounds."); }
		// the frames of the host's press and release of the left button (a tap: the same frame; a drag: held in between)
		internal static int s_TapFrame = -1, s_UpFrame = -1;
		public static bool GetMouseButton(int button) { return button == 0 && (Time.frameCount == s_TapFrame || Time.frameCount > s_TapFrame && Time.frameCount < s_UpFrame); }
		public static bool GetMouseButtonDown(int button) { return button == 0 && Time.frameCount == s_TapFrame; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && Time.frameCount == s_UpFrame; }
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
