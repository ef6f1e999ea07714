// Part of the stand-in for the Unity engine's UI: Dropdown (its options, the chosen value and the caption that shows it).
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.UI
{
	public class Dropdown : Selectable
	{
		[Serializable]
		public class OptionData
		{
			public string text { get; set; }
		}
		[Serializable] public class DropdownEvent : UnityEvent<int> { }

		// The scene gives a dropdown its caption label.
		[SerializeField] Text m_CaptionText;
		List<OptionData> m_Options = new List<OptionData>();
		int m_Value;
		DropdownEvent m_OnValueChanged = new DropdownEvent();

		public Text captionText { get { return m_CaptionText; } }
		public List<OptionData> options { get { return m_Options; } }
		public DropdownEvent onValueChanged { get { return m_OnValueChanged; } }

		// A new value (kept within the options; ignored while there are none) is shown in the caption and fires onValueChanged.
		public int value
		{
			get { return m_Value; }
			set
			{
				if (value == m_Value || m_Options.Count == 0) return;
				m_Value = Mathf.Clamp(value, 0, m_Options.Count - 1);
				if (m_CaptionText != null) m_CaptionText.text = m_Options[m_Value].text ?? "";
				m_OnValueChanged.Invoke(m_Value);
			}
		}
	}
}
