// Part of the stand-in for the Unity engine: Debug, writing through PlayerHost.Log.
using System;

namespace UnityEngine
{
	public static class Debug
	{
		static void Write(string level, object message) { PlayerHost.Log((level ?? "") + (message == null ? "Null" : message.ToString())); }
		public static void Log(object message) { Write(null, message); }
		public static void LogWarning(object message) { Write("[Warning] ", message); }
		public static void LogError(object message) { Write("[Error] ", message); }
		public static void LogException(Exception exception) { Write("[Exception] ", exception); }
	}
}
