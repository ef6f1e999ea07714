// Part of the stand-in for the Unity engine: the player loop (lifecycle messages, coroutines, Invoke, Destroy, scene roots).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;

namespace UnityEngine
{
	internal static class PlayerLoop
	{
		class InvokeEntry { public MonoBehaviour mb; public string name; public float due, repeat; }

		static readonly List<GameObject> s_Roots = new List<GameObject>();
		internal static readonly List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
		static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
		static readonly List<InvokeEntry> s_Invokes = new List<InvokeEntry>();
		static readonly List<KeyValuePair<Object, float>> s_Destroys = new List<KeyValuePair<Object, float>>();
		static readonly Dictionary<Type, Dictionary<string, MethodInfo[]>> s_Methods = new Dictionary<Type, Dictionary<string, MethodInfo[]>>();
		// While true (between PlayerHost.CreateSceneObject and LoadScene) added components wait for LoadScene's Awake.
		internal static bool s_Loading;
		static bool s_InFrame;
		internal static int s_PendingNet;
		internal static readonly AutoResetEvent s_NetSignal = new AutoResetEvent(false);

		// --- scene roots ---
		internal static void AddRoot(GameObject go) { if (!s_Roots.Contains(go)) s_Roots.Add(go); }
		internal static void RemoveRoot(GameObject go) { s_Roots.Remove(go); }
		internal static int RootIndex(GameObject go) { return s_Roots.IndexOf(go); }
		internal static GameObject[] Roots() { return s_Roots.ToArray(); }
		internal static List<GameObject> AllGameObjects()
		{
			var list = new List<GameObject>();
			foreach (GameObject r in s_Roots.ToArray()) Collect(r.transform, list);
			return list;
		}
		static void Collect(Transform t, List<GameObject> list)
		{
			list.Add(t.m_GameObject);
			foreach (Transform c in t.m_Children) Collect(c, list);
		}
		internal static GameObject NewPlaceholder(string name, Transform parent)
		{
			var go = new GameObject(name, typeof(RectTransform)) { m_Placeholder = true };
			go.transform.SetParent(parent, false);
			return go;
		}

		// --- lifecycle ---
		internal static void ComponentAdded(Component c)
		{
			var mb = c as MonoBehaviour;
			if (mb == null) return;
			s_Behaviours.Add(mb);
			if (s_Loading || !c.m_GameObject.activeInHierarchy) return;
			Awake(mb);
			if (mb.m_Enabled && c.m_GameObject.activeInHierarchy && !mb.m_Destroyed) Enable(mb);
		}
		internal static void Register(MonoBehaviour mb) { s_Behaviours.Add(mb); }
		static void Awake(MonoBehaviour mb) { mb.m_Awoken = true; Call(mb, "Awake"); }
		static void Enable(MonoBehaviour mb) { mb.m_OnEnableCalled = true; Call(mb, "OnEnable"); }
		static void Disable(MonoBehaviour mb) { mb.m_OnEnableCalled = false; Call(mb, "OnDisable"); }
		internal static void AwakeAndEnable(MonoBehaviour mb)
		{
			if (mb.m_Destroyed || !mb.m_GameObject.activeInHierarchy) return;
			if (!mb.m_Awoken) Awake(mb);
			if (mb.m_Enabled && !mb.m_OnEnableCalled && !mb.m_Destroyed && mb.m_GameObject.activeInHierarchy) Enable(mb);
		}

		// Called when go's activeInHierarchy changed: Awake/OnEnable or OnDisable down the part of the hierarchy that changed with it.
		internal static void ActivationChanged(GameObject go, bool active)
		{
			if (s_Loading) return;
			foreach (Component c in go.m_Components.ToArray())
			{
				var mb = c as MonoBehaviour;
				if (mb == null || mb.m_Destroyed) continue;
				if (active) AwakeAndEnable(mb);
				else
				{
					if (mb.m_OnEnableCalled) Disable(mb);
					StopCoroutines(mb, co => true);
				}
			}
			foreach (Transform t in go.transform.m_Children.ToArray())
				if (t.m_GameObject.m_ActiveSelf && t.m_Parent == go.transform) ActivationChanged(t.m_GameObject, active);
		}
		internal static void EnabledChanged(Behaviour b)
		{
			var mb = b as MonoBehaviour;
			if (mb == null || s_Loading || !mb.m_Awoken || mb.m_Destroyed || !mb.m_GameObject.activeInHierarchy) return;
			if (mb.m_Enabled && !mb.m_OnEnableCalled) Enable(mb);
			else if (!mb.m_Enabled && mb.m_OnEnableCalled) Disable(mb);
		}

		// --- destroy ---
		internal static void ScheduleDestroy(Object obj, float t) { s_Destroys.Add(new KeyValuePair<Object, float>(obj, Time.time + t)); }
		internal static void DestroyGameObject(GameObject go)
		{
			if (go.m_Destroyed) return;
			if (go.activeInHierarchy) ActivationChanged(go, false);
			var all = new List<GameObject>();
			Collect(go.transform, all);
			foreach (GameObject g in all)
				foreach (Component c in g.m_Components.ToArray())
				{
					var mb = c as MonoBehaviour;
					if (mb != null) EndBehaviour(mb);
					c.m_Destroyed = true;
				}
			Transform t = go.transform;
			if (t.m_Parent != null) t.m_Parent.m_Children.Remove(t); else RemoveRoot(go);
			foreach (GameObject g in all) g.m_Destroyed = true;
		}
		internal static void DestroyComponent(Component c)
		{
			if (c.m_Destroyed) return;
			if (c is Transform) { Debug.LogError("Can't destroy Transform component of '" + c.name + "'."); return; }
			var mb = c as MonoBehaviour;
			if (mb != null)
			{
				if (mb.m_OnEnableCalled) Disable(mb);
				EndBehaviour(mb);
			}
			c.m_GameObject.m_Components.Remove(c);
			c.m_Destroyed = true;
		}
		static void EndBehaviour(MonoBehaviour mb)
		{
			if (mb.m_Destroyed) return;
			if (mb.m_Awoken) Call(mb, "OnDestroy");
			StopCoroutines(mb, co => true);
			CancelInvoke(mb, null);
			s_Behaviours.Remove(mb);
			mb.m_Destroyed = true;
		}

		// --- reflection calls by method name (private ones too) ---
		static MethodInfo[] Methods(Type type, string name)
		{
			Dictionary<string, MethodInfo[]> byName;
			if (!s_Methods.TryGetValue(type, out byName)) s_Methods[type] = byName = new Dictionary<string, MethodInfo[]>();
			MethodInfo[] ms;
			if (!byName.TryGetValue(name, out ms))
			{
				var list = new List<MethodInfo>();
				for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
					list.AddRange(t.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Where(m => m.Name == name && !m.IsGenericMethodDefinition));
				byName[name] = ms = list.ToArray();
			}
			return ms;
		}
		static object Invoke(MonoBehaviour mb, MethodInfo m, object[] args)
		{
			try { return m.Invoke(mb, args); }
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); }
			catch (Exception e) { Debug.LogException(e); }
			return null;
		}
		static object Call(MonoBehaviour mb, string name)
		{
			MethodInfo m = Methods(mb.GetType(), name).FirstOrDefault(x => x.GetParameters().Length == 0);
			return m == null ? null : Invoke(mb, m, null);
		}
		// A method by name with one argument (or none); returns its result (e.g. an IEnumerator).
		internal static object CallMethod(MonoBehaviour mb, string name, object value)
		{
			MethodInfo[] ms = Methods(mb.GetType(), name);
			MethodInfo m = (value != null ? ms.FirstOrDefault(x => x.GetParameters().Length == 1) : null) ?? ms.FirstOrDefault(x => x.GetParameters().Length == 0) ?? ms.FirstOrDefault(x => x.GetParameters().Length == 1);
			if (m == null) return null;
			return Invoke(mb, m, m.GetParameters().Length == 1 ? new[] { value } : null);
		}
		internal static bool CallMessage(MonoBehaviour mb, string name, object value)
		{
			if (Methods(mb.GetType(), name).Length == 0) return false;
			CallMethod(mb, name, value);
			return true;
		}

		// --- coroutines ---
		internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator routine, string methodName)
		{
			if (routine == null) throw new NullReferenceException("routine is null");
			if (!mb.m_GameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + mb.name + "' is inactive!");
				return null;
			}
			var co = new Coroutine { m_Owner = mb, m_Routine = routine, m_MethodName = methodName };
			co.m_Stack.Push(routine);
			s_Coroutines.Add(co);
			Step(co);
			return co;
		}
		static void Step(Coroutine co)
		{
			while (!co.m_Done)
			{
				IEnumerator top = co.m_Stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e) { Debug.LogException(e); Finish(co); return; }
				if (co.m_Done) return;
				if (!more)
				{
					co.m_Stack.Pop();
					if (co.m_Stack.Count == 0) { Finish(co); return; }
					continue;
				}
				object y = top.Current;
				if (y is IEnumerator) { co.m_Stack.Push((IEnumerator)y); continue; }
				co.m_Wait = y;
				co.m_WaitFrame = s_InFrame ? Time.frameCount : Time.frameCount - 1;   // between frames: the next frame resumes it
				var ws = y as WaitForSeconds;
				if (ws != null) co.m_WaitUntil = Time.time + ws.m_Seconds;
				return;
			}
		}
		static void Finish(Coroutine co) { co.m_Done = true; s_Coroutines.Remove(co); }
		internal static void StopCoroutines(MonoBehaviour mb, Func<Coroutine, bool> which)
		{
			foreach (Coroutine co in s_Coroutines.ToArray())
				if (co.m_Owner == (object)mb && which(co)) Finish(co);
		}
		enum Phase { Update, EndOfFrame, Fixed }
		static bool Ready(Coroutine co, Phase phase)
		{
			object w = co.m_Wait;
			if (w is WaitForEndOfFrame) return phase == Phase.EndOfFrame;
			if (w is WaitForFixedUpdate) return phase == Phase.Fixed && Time.frameCount > co.m_WaitFrame;
			if (phase != Phase.Update) return false;
			if (w is WaitForSeconds) return Time.time >= co.m_WaitUntil && Time.frameCount > co.m_WaitFrame;
			if (w is Coroutine) return ((Coroutine)w).m_Done;
			if (w is AsyncOperation) return ((AsyncOperation)w).isDone;
			return Time.frameCount > co.m_WaitFrame;
		}
		static void RunCoroutines(Phase phase)
		{
			foreach (Coroutine co in s_Coroutines.ToArray())
			{
				if (co.m_Done || !Ready(co, phase)) continue;
				if (co.m_Owner.m_Destroyed) { Finish(co); continue; }
				Step(co);
			}
		}
		internal static bool NetworkPending { get { return s_PendingNet > 0; } }

		// --- Invoke ---
		internal static void AddInvoke(MonoBehaviour mb, string name, float time, float repeat)
		{
			s_Invokes.Add(new InvokeEntry { mb = mb, name = name, due = Time.time + time, repeat = repeat });
		}
		internal static void CancelInvoke(MonoBehaviour mb, string name) { s_Invokes.RemoveAll(e => e.mb == (object)mb && (name == null || e.name == name)); }
		internal static bool IsInvoking(MonoBehaviour mb, string name) { return s_Invokes.Any(e => e.mb == (object)mb && (name == null || e.name == name)); }

		// --- one frame ---
		static IEnumerable<MonoBehaviour> Live() { return s_Behaviours.ToArray().Where(mb => !mb.m_Destroyed && mb.m_Started && mb.isActiveAndEnabled); }
		internal static void RunStarts(IEnumerable<MonoBehaviour> order)
		{
			foreach (MonoBehaviour mb in order.ToArray())
			{
				if (mb.m_Destroyed || !mb.m_Awoken || mb.m_Started || !mb.isActiveAndEnabled) continue;
				mb.m_Started = true;
				var e = Call(mb, "Start") as IEnumerator;
				if (e != null) StartCoroutine(mb, e, null);
			}
		}
		internal static void RunFrame(float dt)
		{
			Time.s_DeltaTime = dt * Time.timeScale;
			Time.s_UnscaledDeltaTime = dt;
			s_InFrame = true;
			try { RunPhases(); }
			finally { s_InFrame = false; }
			Time.s_Time += dt * Time.timeScale;
			Time.s_UnscaledTime += dt;
			Time.s_FrameCount++;
		}
		static void RunPhases()
		{
			RunStarts(s_Behaviours);
			foreach (MonoBehaviour mb in Live()) if (mb.isActiveAndEnabled) Call(mb, "FixedUpdate");
			RunCoroutines(Phase.Fixed);
			foreach (MonoBehaviour mb in Live()) if (mb.isActiveAndEnabled) Call(mb, "Update");
			RunCoroutines(Phase.Update);
			foreach (MonoBehaviour mb in Live()) if (mb.isActiveAndEnabled) Call(mb, "LateUpdate");
			RunCoroutines(Phase.EndOfFrame);
			foreach (var d in s_Destroys.ToArray())
				if (d.Value <= Time.time) { s_Destroys.Remove(d); Object.DestroyImmediate(d.Key); }
			foreach (InvokeEntry e in s_Invokes.ToArray())
			{
				if (e.due > Time.time || !s_Invokes.Contains(e)) continue;
				if (e.mb.m_Destroyed) { s_Invokes.Remove(e); continue; }
				if (e.repeat > 0) e.due += e.repeat; else s_Invokes.Remove(e);
				Call(e.mb, e.name);
			}
		}

		internal static void Reset()
		{
			foreach (GameObject go in s_Roots.ToArray())
				try { DestroyGameObject(go); } catch (Exception e) { Debug.LogException(e); }
			s_Roots.Clear();
			s_Behaviours.Clear();
			s_Coroutines.Clear();
			s_Invokes.Clear();
			s_Destroys.Clear();
			s_Loading = false;
			Time.s_Time = Time.s_UnscaledTime = 0;
			Time.s_FrameCount = 0;
			Time.timeScale = 1;
		}
	}
}
