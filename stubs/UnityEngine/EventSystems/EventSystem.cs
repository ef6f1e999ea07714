// Part of the stand-in for the Unity engine's UI: UIBehaviour and the EventSystem (selection, raycasts against the UI).
using System;
using System.Collections.Generic;
using UnityEngine.UI;

namespace UnityEngine.EventSystems
{
	public abstract class UIBehaviour : MonoBehaviour
	{
		protected virtual void OnEnable() { }
		protected virtual void OnDisable() { }
	}

	public class EventSystem : UIBehaviour
	{
		static readonly List<EventSystem> s_EventSystems = new List<EventSystem>();
		GameObject m_CurrentSelected;
		bool m_SelectionGuard;

		// The first enabled EventSystem of the scene (the scene holds one, as every Unity UI scene does).
		public static EventSystem current
		{
			get { s_EventSystems.RemoveAll(e => e == null); return s_EventSystems.Count > 0 ? s_EventSystems[0] : null; }
		}
		protected override void OnEnable() { base.OnEnable(); s_EventSystems.Add(this); }
		protected override void OnDisable() { s_EventSystems.Remove(this); base.OnDisable(); }

		// The old selection gets OnDeselect, the new one OnSelect (an InputField takes the focus there).
		public void SetSelectedGameObject(GameObject selected)
		{
			if (m_SelectionGuard) { Debug.LogError("Attempting to select " + selected + "while already selecting an object."); return; }
			m_SelectionGuard = true;
			try
			{
				if (selected == m_CurrentSelected) return;
				var data = new BaseEventData(this);
				Send<IDeselectHandler>(m_CurrentSelected, h => h.OnDeselect(data));
				m_CurrentSelected = selected;
				Send<ISelectHandler>(m_CurrentSelected, h => h.OnSelect(data));
			}
			finally { m_SelectionGuard = false; }
		}
		// An event goes to the handlers on that object whose component is active and enabled.
		static void Send<T>(GameObject go, Action<T> call) where T : class, IEventSystemHandler
		{
			if (go == null || !go.activeInHierarchy) return;
			foreach (T h in go.GetComponents<T>())
			{
				var b = h as Behaviour;
				if (b == null || b.isActiveAndEnabled) call(h);
			}
		}

		// Every active raycast-target Graphic whose rectangle (in world units, which the overlay canvas makes
		// screen pixels) holds the position, topmost first: what is drawn later (later in the hierarchy) is on top.
		public void RaycastAll(PointerEventData eventData, List<RaycastResult> raycastResults)
		{
			raycastResults.Clear();
			var corners = new Vector3[4];
			Vector2 p = eventData.position;
			foreach (GameObject go in PlayerLoop.AllGameObjects())
			{
				var rt = go.transform as RectTransform;
				if (rt == null || !go.activeInHierarchy) continue;
				foreach (Graphic g in go.GetComponents<Graphic>())
				{
					if (!g.isActiveAndEnabled || !g.raycastTarget) continue;
					rt.GetWorldCorners(corners);
					if (p.x < Math.Min(corners[0].x, corners[2].x) || p.x > Math.Max(corners[0].x, corners[2].x)
						|| p.y < Math.Min(corners[0].y, corners[2].y) || p.y > Math.Max(corners[0].y, corners[2].y)) continue;
					raycastResults.Add(new RaycastResult { gameObject = go });
					break;
				}
			}
			raycastResults.Reverse();
		}
		// Whether the pointer (the mouse, -1, or a finger's id) is over a UI object. On the kiosk's touch
		// screen there is a pointer only while a finger (or the mouse button) is down.
		public bool IsPointerOverGameObject(int pointerId = -1)
		{
			if (!Input.GetMouseButton(0) && Input.touchCount == 0) return false;
			var hits = new List<RaycastResult>();
			RaycastAll(new PointerEventData(this) { position = Input.mousePosition }, hits);
			return hits.Count > 0;
		}
	}
}
