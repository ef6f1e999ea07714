// Part of the stand-in for the Unity engine: what a scene would give the scripts' serialized fields.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;

namespace UnityEngine
{
	internal static class SceneFill
	{
		static readonly List<Component> s_Queue = new List<Component>();
		static bool s_Filling;

		internal static bool IsSerialized(FieldInfo f)
		{
			return !f.IsStatic && !f.IsInitOnly && !f.IsLiteral && !f.IsNotSerialized
				&& (f.IsPublic || f.IsDefined(typeof(SerializeField), false));
		}
		static bool IsEngineType(Type t) { return t.Assembly == typeof(Object).Assembly; }
		static bool IsSystemType(Type t) { return t.Assembly == typeof(object).Assembly || t.Assembly == typeof(Uri).Assembly; }

		// Fills every component of the scene, including the placeholders' components the fill adds on the way.
		internal static void FillScene()
		{
			var all = new List<Component>();
			foreach (GameObject go in PlayerLoop.AllGameObjects()) all.AddRange(go.m_Components);
			Fill(all);
		}
		static List<Component> Fill(List<Component> start)
		{
			s_Queue.Clear();
			s_Queue.AddRange(start);
			s_Filling = true;
			try
			{
				for (int i = 0; i < s_Queue.Count; i++) FillObject(s_Queue[i], s_Queue[i].GetType(), s_Queue[i].m_GameObject, 0);
				return s_Queue.ToList();
			}
			finally { s_Filling = false; s_Queue.Clear(); }
		}
		// A component added to a placeholder (on demand or by the fill) gets what the prefab would have given it, then wakes up.
		internal static void AddedToPlaceholder(Component c)
		{
			if (PlayerLoop.s_Loading)
			{
				PlayerLoop.ComponentAdded(c);
				if (s_Filling) s_Queue.Add(c); else Fill(new List<Component> { c });
				return;
			}
			List<Component> added;
			PlayerLoop.s_Loading = true;
			try
			{
				PlayerLoop.ComponentAdded(c);
				added = Fill(new List<Component> { c });
			}
			finally { PlayerLoop.s_Loading = false; }
			foreach (Component a in added)
				if (a is MonoBehaviour) PlayerLoop.AwakeAndEnable((MonoBehaviour)a);
		}

		static void FillObject(object target, Type type, GameObject owner, int depth)
		{
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
				{
					if (!IsSerialized(f) || f.FieldType.IsValueType) continue;
					// the inspector cannot set a hidden reference to an object: the code fills or tests those itself
					if (typeof(Object).IsAssignableFrom(f.FieldType) && f.IsDefined(typeof(HideInInspector), false)) continue;
					object held = f.GetValue(target);
					if (held != null)
					{
						// a [Serializable] object made by a field initializer still gets what the scene gives its fields
						if (IsProjectClass(held.GetType()) && depth < 7) FillObject(held, held.GetType(), owner, depth + 1);
						continue;
					}
					object v = Make(f.FieldType, f.Name, owner, depth);
					if (v != null) f.SetValue(target, v);
				}
		}

		static object Make(Type t, string name, GameObject owner, int depth)
		{
			if (t == typeof(string)) return "";
			if (t.IsArray) return Array.CreateInstance(t.GetElementType(), 0);
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Activator.CreateInstance(t);
			if (t == typeof(GameObject)) return PlayerLoop.NewPlaceholder(name, owner.transform);
			if (typeof(Component).IsAssignableFrom(t))
			{
				Component held = Held(t);
				if (held != null) return held;
				if (t.IsAbstract || t == typeof(Component)) return null;
				GameObject ph = PlayerLoop.NewPlaceholder(name, owner.transform);
				return ph.AddComponentInternal(t, true);
			}
			if (typeof(Sprite) == t) return Sprite.Blank(name);
			if (typeof(Texture) == t || typeof(Texture2D) == t) return new Texture2D(4, 4) { name = name };
			if (typeof(Material) == t) return new Material(Shader.Find("Standard")) { name = name };
			if (typeof(ScriptableObject).IsAssignableFrom(t) && !t.IsAbstract) return ScriptableObject.CreateInstance(t);
			if (typeof(Object).IsAssignableFrom(t))
			{
				if (t.IsAbstract || t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) == null) return null;
				var o = (Object)Activator.CreateInstance(t, true);
				o.name = name;
				return o;
			}
			if (t.IsClass && !t.IsAbstract && t.IsSerializable && !typeof(Delegate).IsAssignableFrom(t) && !IsSystemType(t) && depth < 7)
			{
				object o = t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
					? Activator.CreateInstance(t, true) : FormatterServices.GetUninitializedObject(t);
				FillObject(o, t, owner, depth + 1);
				return o;
			}
			return null;
		}

		static bool IsProjectClass(Type t)
		{
			return t.IsClass && !t.IsAbstract && t.IsSerializable && !typeof(Delegate).IsAssignableFrom(t) && !typeof(Object).IsAssignableFrom(t) && !IsSystemType(t) && !IsEngineType(t);
		}

		// A project component type the scene already holds; the engine's own types (Text, Image...) get one each, abstract ones none.
		static Component Held(Type t)
		{
			if (IsEngineType(t)) return null;
			foreach (GameObject go in PlayerLoop.AllGameObjects())
				foreach (Component c in go.m_Components)
					if (t.IsInstanceOfType(c) && !c.m_Destroyed) return c;
			return null;
		}
	}
}
