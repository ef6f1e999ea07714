// Part of the stand-in for the Unity engine: Application (folders under the one the host gives) and PlayerPrefs (a file there).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public enum NetworkReachability { NotReachable = 0, ReachableViaCarrierDataNetwork = 1, ReachableViaLocalAreaNetwork = 2 }

	public static class Application
	{
		static string s_DataPath = Path.Combine(Path.GetTempPath(), "kiosk-data");
		internal static void SetDataFolder(string folder)
		{
			s_DataPath = Path.GetFullPath(folder).Replace('\\', '/').TrimEnd('/');
			Directory.CreateDirectory(s_DataPath);
			Directory.CreateDirectory(persistentDataPath);
			PlayerPrefs.Load(s_DataPath + "/PlayerPrefs.txt");
		}
		public static string dataPath { get { return s_DataPath; } }
		public static string streamingAssetsPath { get { return s_DataPath + "/StreamingAssets"; } }
		public static string persistentDataPath { get { return s_DataPath + "/Persistent"; } }
		public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;
		public static void Quit() { PlayerHost.Log("Application.Quit"); }
		public static void OpenURL(string url) { PlayerHost.Log("Application.OpenURL " + url); }
	}

	public static class PlayerPrefs
	{
		static string s_File;
		static readonly Dictionary<string, string> s_Values = new Dictionary<string, string>();
		internal static void Load(string file)
		{
			s_File = file;
			s_Values.Clear();
			if (!File.Exists(file)) return;
			foreach (string line in File.ReadAllLines(file))
			{
				int i = line.IndexOf('=');
				if (i > 0) s_Values[Unescape(line.Substring(0, i))] = Unescape(line.Substring(i + 1));
			}
		}
		static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\n", "\\n").Replace("\r", "\\r").Replace("=", "\\e"); }
		static string Unescape(string s) { return s.Replace("\\\\", "\u0001").Replace("\\n", "\n").Replace("\\r", "\r").Replace("\\e", "=").Replace("\u0001", "\\"); }
		static void Save()
		{
			if (s_File != null) File.WriteAllLines(s_File, s_Values.Select(kv => Escape(kv.Key) + "=" + Escape(kv.Value)).ToArray());
		}
		public static void SetString(string key, string value) { s_Values[key] = value ?? ""; Save(); }
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { string v; return s_Values.TryGetValue(key, out v) ? v : defaultValue; }
	}
}
