// Part of the stand-in for the Unity engine's UI: InputField (text with its events, focus through selection).
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	public class InputField : Selectable, ISelectHandler, IDeselectHandler
	{
		[Serializable] public class OnChangeEvent : UnityEvent<string> { }
		[Serializable] public class SubmitEvent : UnityEvent<string> { }

		// The scene gives a field the label that shows its text.
		[SerializeField] Text m_TextComponent;
		string m_Text = "";
		bool m_AllowInput;
		int m_AnchorPos, m_FocusPos;
		OnChangeEvent m_OnValueChanged = new OnChangeEvent();
		SubmitEvent m_OnEndEdit = new SubmitEvent();

		public OnChangeEvent onValueChanged { get { return m_OnValueChanged; } }
		public SubmitEvent onEndEdit { get { return m_OnEndEdit; } }

		// A new text fires onValueChanged and shows in the label.
		public string text
		{
			get { return m_Text; }
			set
			{
				if (value == null) value = "";
				if (m_Text == value) return;
				m_Text = value;
				m_AnchorPos = Math.Min(m_AnchorPos, m_Text.Length);
				m_FocusPos = Math.Min(m_FocusPos, m_Text.Length);
				m_OnValueChanged.Invoke(m_Text);
				if (m_TextComponent != null) m_TextComponent.text = m_Text;
			}
		}

		public bool isFocused { get { return m_AllowInput; } }
		public int selectionAnchorPosition { get { return m_AnchorPos; } set { m_AnchorPos = Mathf.Clamp(value, 0, m_Text.Length); } }
		public int selectionFocusPosition { get { return m_FocusPos; } set { m_FocusPos = Mathf.Clamp(value, 0, m_Text.Length); } }

		// Selected, an active interactable field takes the focus; deselected, it loses it and fires onEndEdit.
		public virtual void OnSelect(BaseEventData eventData)
		{
			if (isActiveAndEnabled && interactable) m_AllowInput = true;
		}
		public virtual void OnDeselect(BaseEventData eventData)
		{
			if (!m_AllowInput) return;
			m_AllowInput = false;
			m_OnEndEdit.Invoke(m_Text);
		}
	}
}
