// Part of the stand-in for the Unity engine: Random, TextAnchor, SceneManager, and the Serialization/Assertions namespaces.
using System;

namespace UnityEngine
{
	public enum TextAnchor { UpperLeft = 0, UpperCenter = 1, UpperRight = 2, MiddleLeft = 3, MiddleCenter = 4, MiddleRight = 5, LowerLeft = 6, LowerCenter = 7, LowerRight = 8 }

	public static class Random
	{
		static System.Random s_Random = new System.Random();
		public static int Range(int min, int max) { return max <= min ? min : s_Random.Next(min, max); }
		public static float Range(float min, float max) { return min + (float)s_Random.NextDouble() * (max - min); }
	}
}

namespace UnityEngine.SceneManagement
{
	// The kiosk is one scene that the host loads (PlayerHost.LoadScene); the scripts only import this namespace.
	public static class SceneManager { }
}

namespace UnityEngine.Serialization
{
	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
	public class FormerlySerializedAsAttribute : Attribute
	{
		public FormerlySerializedAsAttribute(string oldName) { }
	}
}

namespace UnityEngine.Assertions
{
	public static class Assert
	{
		public static void IsTrue(bool condition) { if (!condition) throw new Exception("Assertion failed"); }
	}
}
