// Part of the stand-in for the Unity engine: GameObject (components, activation, Find, messages).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> m_Components = new List<Component>();
		internal bool m_ActiveSelf = true;
		// A placeholder (made by the scene fill, below one, or copied from one) answers missing lookups by making what is asked.
		internal bool m_Placeholder;
		string m_Tag = "Untagged";

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) : this(name, new Type[0]) { }
		public GameObject(string name, params Type[] components) : this(name, components.Any(t => typeof(RectTransform).IsAssignableFrom(t)), true)
		{
			foreach (Type t in components)
				if (!typeof(Transform).IsAssignableFrom(t)) AddComponent(t);
		}
		internal GameObject(string name, bool rect, bool root)
		{
			m_Name = name;
			Transform t0 = rect ? new RectTransform() : new Transform();
			t0.m_GameObject = this;
			m_Components.Add(t0);
			if (root) PlayerLoop.AddRoot(this);
		}

		public GameObject gameObject { get { return this; } }
		public Transform transform { get { return (Transform)m_Components[0]; } }
		public string tag { get { return m_Tag; } set { m_Tag = value; } }
		public int layer { get; set; }

		public bool activeSelf { get { return m_ActiveSelf; } }
		public bool activeInHierarchy
		{
			get
			{
				if (m_Destroyed) return false;
				for (Transform t = transform; t != null; t = t.m_Parent)
					if (!t.m_GameObject.m_ActiveSelf) return false;
				return true;
			}
		}
		public void SetActive(bool value)
		{
			if (m_Destroyed || m_ActiveSelf == value) return;
			bool was = activeInHierarchy;
			m_ActiveSelf = value;
			bool now = activeInHierarchy;
			if (was != now) PlayerLoop.ActivationChanged(this, now);
		}

		// --- components ---
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type componentType) { return AddComponentInternal(componentType, false); }
		internal Component AddComponentInternal(Type componentType, bool fill)
		{
			if (componentType == typeof(Transform)) return transform;
			if (componentType == typeof(RectTransform)) return EnsureRectTransform();
			foreach (RequireComponent rc in componentType.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponentNoPlaceholder(rc.m_Type0) == null && !rc.m_Type0.IsAbstract) AddComponentInternal(rc.m_Type0, fill);
			var c = (Component)Activator.CreateInstance(componentType, true);
			c.m_GameObject = this;
			m_Components.Add(c);
			if (fill) SceneFill.AddedToPlaceholder(c); else PlayerLoop.ComponentAdded(c);
			return c;
		}
		internal RectTransform EnsureRectTransform()
		{
			Transform old = transform;
			if (old is RectTransform) return (RectTransform)old;
			var rt = new RectTransform();
			rt.m_GameObject = this;
			rt.CopyLocalFrom(old);
			rt.m_Parent = old.m_Parent;
			rt.m_Children.AddRange(old.m_Children);
			foreach (Transform c in rt.m_Children) c.m_Parent = rt;
			if (old.m_Parent != null) old.m_Parent.m_Children[old.m_Parent.m_Children.IndexOf(old)] = rt;
			m_Components[0] = rt;
			old.m_Destroyed = true;
			return rt;
		}

		internal Component GetComponentNoPlaceholder(Type type)
		{
			foreach (Component c in m_Components) if (type.IsInstanceOfType(c) && !c.m_Destroyed) return c;
			return null;
		}
		internal bool CanMake(Type type) { return m_Placeholder && typeof(Component).IsAssignableFrom(type) && !type.IsAbstract && type != typeof(Component) && !m_Destroyed; }
		public Component GetComponent(Type type)
		{
			Component c = GetComponentNoPlaceholder(type);
			if (c == null && CanMake(type)) c = AddComponentInternal(type, true);
			return c;
		}
		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
		public Component GetComponent(string type)
		{
			foreach (Component c in m_Components)
				for (Type t = c.GetType(); t != null; t = t.BaseType) if (t.Name == type) return c;
			return null;
		}
		public Component[] GetComponents(Type type) { return m_Components.Where(c => type.IsInstanceOfType(c) && !c.m_Destroyed).ToArray(); }
		public T[] GetComponents<T>() { return m_Components.OfType<T>().Where(c => !((Component)(object)c).m_Destroyed).ToArray(); }

		public Component GetComponentInChildren(Type type) { return GetComponentInChildren(type, false); }
		public Component GetComponentInChildren(Type type, bool includeInactive)
		{
			Component c = FindInChildren(type, includeInactive);
			if (c == null && CanMake(type)) c = AddComponentInternal(type, true);
			return c;
		}
		Component FindInChildren(Type type, bool includeInactive)
		{
			if (!includeInactive && !activeInHierarchy) return null;
			Component c = GetComponentNoPlaceholder(type);
			if (c != null) return c;
			foreach (Transform t in transform.m_Children.ToArray())
			{
				c = t.m_GameObject.FindInChildren(type, includeInactive);
				if (c != null) return c;
			}
			return null;
		}
		public T GetComponentInChildren<T>() { return (T)(object)GetComponentInChildren(typeof(T), false); }
		public T GetComponentInChildren<T>(bool includeInactive) { return (T)(object)GetComponentInChildren(typeof(T), includeInactive); }
		public Component[] GetComponentsInChildren(Type type) { return GetComponentsInChildren(type, false); }
		public Component[] GetComponentsInChildren(Type type, bool includeInactive)
		{
			var list = new List<Component>();
			CollectInChildren(type, includeInactive, list);
			return list.ToArray();
		}
		void CollectInChildren(Type type, bool includeInactive, List<Component> list)
		{
			if (!includeInactive && !activeInHierarchy) return;
			list.AddRange(GetComponents(type));
			foreach (Transform t in transform.m_Children.ToArray()) t.m_GameObject.CollectInChildren(type, includeInactive, list);
		}
		public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) { return GetComponentsInChildren(typeof(T), includeInactive).Cast<T>().ToArray(); }

		// --- Find over active objects; "a/b/c" paths go down the hierarchy, a leading "/" starts at a root ---
		public static GameObject Find(string name)
		{
			if (name == null) return null;
			bool rootOnly = name.StartsWith("/");
			string[] parts = name.TrimStart('/').Split(new[] { '/' }, 2);
			foreach (GameObject go in rootOnly ? (IEnumerable<GameObject>)PlayerLoop.Roots() : PlayerLoop.AllGameObjects())
			{
				if (go.m_Name != parts[0] || !go.activeInHierarchy) continue;
				if (parts.Length == 1) return go;
				Transform t = go.transform.FindNoPlaceholder(parts[1]);
				if (t != null && t.m_GameObject.activeInHierarchy) return t.m_GameObject;
			}
			return null;
		}

		// --- messages ---
		public void SendMessage(string methodName) { SendMessage(methodName, null); }
		public void SendMessage(string methodName, object value)
		{
			bool found = false;
			foreach (Component c in m_Components.ToArray())
				if (c is MonoBehaviour && !c.m_Destroyed) found |= PlayerLoop.CallMessage((MonoBehaviour)c, methodName, value);
			if (!found) Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		internal override void DestroyNow() { PlayerLoop.DestroyGameObject(this); }
	}
}
