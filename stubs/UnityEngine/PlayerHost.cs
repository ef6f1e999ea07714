// Part of the stand-in for the Unity engine: the host API the Player program and the tests drive the stand-in with.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class PlayerHost
	{
		public static Action<string> Log = s => Console.Out.WriteLine(s);

		// Destroys every object, resets the clock, the coroutines and invokes; points Application's folders at dataFolder.
		public static void Reset(string dataFolder)
		{
			PlayerLoop.Reset();
			Input.s_TapFrame = Input.s_UpFrame = -1;
			Application.SetDataFolder(dataFolder);
		}

		// A scene object in "loading" mode: its components wait for LoadScene's Awake.
		public static GameObject CreateSceneObject(string name, Transform parent, params Type[] components)
		{
			PlayerLoop.s_Loading = true;
			var go = new GameObject(name);
			if (parent != null) go.transform.SetParent(parent, false);
			foreach (Type t in components) go.AddComponent(t);
			return go;
		}

		// The same as a placeholder: it answers missing Find/GetComponent as the scene's own children would.
		public static GameObject CreateScenePlaceholder(string name, Transform parent, params Type[] components)
		{
			PlayerLoop.s_Loading = true;
			GameObject go = PlayerLoop.NewPlaceholder(name, parent);
			foreach (Type t in components) go.AddComponent(t);
			return go;
		}

		// Fills the serialized fields, then Awake/OnEnable (executionOrder's types first, in that order), then Start.
		public static void LoadScene(params Type[] executionOrder)
		{
			PlayerLoop.s_Loading = true;
			try { SceneFill.FillScene(); }
			finally { PlayerLoop.s_Loading = false; }
			Func<MonoBehaviour, int> rank = mb =>
			{
				int i = Array.FindIndex(executionOrder, t => t.IsInstanceOfType(mb));
				return i < 0 ? executionOrder.Length : i;
			};
			MonoBehaviour[] order = PlayerLoop.s_Behaviours.OrderBy(rank).ToArray();
			foreach (MonoBehaviour mb in order) PlayerLoop.AwakeAndEnable(mb);
			PlayerLoop.RunStarts(order);
		}

		public static void RunFrame(float deltaTime = 1f / 30)
		{
			PlayerLoop.RunFrame(deltaTime);
			// something waits on the network: the frame lasts as long in real time, so the clock never outruns
			// the answer (returns at once when it answers)
			if (PlayerLoop.NetworkPending) PlayerLoop.s_NetSignal.WaitOne((int)(deltaTime * 1000));
		}

		public static void Run(float seconds)
		{
			float end = Time.s_UnscaledTime + seconds;
			while (Time.s_UnscaledTime < end - 1e-4f) RunFrame();
		}

		public static bool RunUntil(Func<bool> condition, float maxSeconds)
		{
			float end = Time.s_UnscaledTime + maxSeconds;
			Stopwatch real = Stopwatch.StartNew();
			while (!condition())
			{
				if (Time.s_UnscaledTime >= end || real.Elapsed.TotalSeconds > maxSeconds + 10) return false;
				RunFrame();
			}
			return true;
		}

		// A tap (the mouse pressed and released) at a screen position, seen by the scripts during the next frame.
		public static void Tap(Vector2 position)
		{
			Drag(position, position, 0);
		}

		// A drag: the mouse pressed at from in the next frame, held while it moves linearly over the following frames,
		// released at to the given number of frames after the press.
		public static void Drag(Vector2 from, Vector2 to, int frames)
		{
			Input.s_From = from;
			Input.s_To = to;
			Input.s_TapFrame = Time.frameCount;
			Input.s_UpFrame = Time.frameCount + frames;
		}

		public static IEnumerable<GameObject> AllObjects { get { return PlayerLoop.AllGameObjects(); } }
	}
}
