// Part of the stand-in for the Unity engine: what Object.Instantiate copies (a hierarchy with its components, references inside it remapped).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

namespace UnityEngine
{
	internal static class Cloner
	{
		class RefEq : IEqualityComparer<object>
		{
			public new bool Equals(object a, object b) { return ReferenceEquals(a, b); }
			public int GetHashCode(object o) { return RuntimeHelpers.GetHashCode(o); }
		}

		internal static Object Clone(Object original, Transform parent, bool worldSpace, Tuple<Vector3, Quaternion> posRot)
		{
			if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
			var srcGo = original as GameObject ?? (original is Component ? ((Component)original).m_GameObject : null);
			if (srcGo == null) return original.CloneAsset();

			var map = new Dictionary<object, object>(new RefEq());
			var pairs = new List<KeyValuePair<Component, Component>>();
			GameObject copy = CopyTree(srcGo, map, pairs);
			copy.m_Name = srcGo.m_Name + "(Clone)";
			foreach (var p in pairs) CopyFields(p.Key, p.Value, map);

			Transform src = srcGo.transform, t = copy.transform;
			Vector3 pos = src.position, scale = src.lossyScale; Quaternion rot = src.rotation;
			if (parent != null) { t.m_Parent = parent; parent.m_Children.Add(t); }
			else PlayerLoop.AddRoot(copy);
			if (posRot != null) { t.position = posRot.Item1; t.rotation = posRot.Item2; }
			else if (parent == null || worldSpace) { t.position = pos; t.rotation = rot; if (parent == null) t.localScale = scale; }

			foreach (var p in pairs) if (p.Value is MonoBehaviour) PlayerLoop.Register((MonoBehaviour)p.Value);
			if (copy.activeInHierarchy) PlayerLoop.ActivationChanged(copy, true);
			return (Object)map[original];
		}

		static GameObject CopyTree(GameObject src, Dictionary<object, object> map, List<KeyValuePair<Component, Component>> pairs)
		{
			var go = new GameObject(src.m_Name, src.transform is RectTransform, false);
			go.m_ActiveSelf = src.m_ActiveSelf;
			go.m_Placeholder = src.m_Placeholder;
			go.tag = src.tag;
			go.layer = src.layer;
			map[src] = go;
			map[src.transform] = go.transform;
			go.transform.CopyLocalFrom(src.transform);
			foreach (Component c in src.m_Components)
			{
				if (c is Transform || c.m_Destroyed) continue;
				var n = (Component)Activator.CreateInstance(c.GetType(), true);
				n.m_GameObject = go;
				go.m_Components.Add(n);
				map[c] = n;
				pairs.Add(new KeyValuePair<Component, Component>(c, n));
			}
			foreach (Transform ch in src.transform.m_Children)
			{
				if (ch.m_GameObject.m_Destroyed) continue;
				Transform ct = CopyTree(ch.m_GameObject, map, pairs).transform;
				ct.m_Parent = go.transform;
				go.transform.m_Children.Add(ct);
			}
			return go;
		}

		static bool IsEngineType(Type t) { return t.Assembly == typeof(Object).Assembly; }
		static bool IsSystemType(Type t) { return t.Assembly == typeof(object).Assembly || t.Assembly == typeof(Uri).Assembly; }

		// Project scripts: the fields Unity would serialize, plus delegates; engine types: all their state.
		static void CopyFields(Component src, Component dst, Dictionary<object, object> map)
		{
			var b = src as Behaviour;
			if (b != null) ((Behaviour)dst).m_Enabled = b.m_Enabled;
			for (Type t = src.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
					if (IsEngineType(t) || typeof(Delegate).IsAssignableFrom(f.FieldType) || (SceneFill.IsSerialized(f) && IsCopyableType(f.FieldType)))
						f.SetValue(dst, CopyValue(f.GetValue(src), map));
		}
		static bool IsCopyableType(Type t)
		{
			if (t.IsArray) return IsCopyableType(t.GetElementType());
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return IsCopyableType(t.GetGenericArguments()[0]);
			return t.IsValueType || t == typeof(string) || typeof(Object).IsAssignableFrom(t) || IsEngineType(t) || (t.IsSerializable && !IsSystemType(t));
		}

		static object CopyValue(object v, Dictionary<object, object> map)
		{
			if (v == null || v is string || v is ValueType || v is Delegate) return v;
			object mapped;
			if (map.TryGetValue(v, out mapped)) return mapped;
			if (v is Object) return v;
			Type t = v.GetType();
			var arr = v as Array;
			if (arr != null)
			{
				Array n = Array.CreateInstance(t.GetElementType(), arr.Length);
				map[v] = n;
				for (int i = 0; i < arr.Length; i++) n.SetValue(CopyValue(arr.GetValue(i), map), i);
				return n;
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				var n = (IList)Activator.CreateInstance(t);
				map[v] = n;
				foreach (object e in (IList)v) n.Add(CopyValue(e, map));
				return n;
			}
			if (IsEngineType(t) || (t.IsSerializable && !IsSystemType(t)))
			{
				object n = FormatterServices.GetUninitializedObject(t);
				map[v] = n;
				for (Type bt = t; bt != null && bt != typeof(object); bt = bt.BaseType)
					foreach (FieldInfo f in bt.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
						f.SetValue(n, CopyValue(f.GetValue(v), map));
				return n;
			}
			return v;
		}
	}
}
