// Part of the stand-in for the Unity engine's UI: Selectable, Button, Toggle, Slider and Scrollbar.
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	public struct ColorBlock
	{
		public Color normalColor { get; set; }
		public Color highlightedColor { get; set; }
		public Color pressedColor { get; set; }
		public Color disabledColor { get; set; }
		public float colorMultiplier { get; set; }
	}

	public struct SpriteState
	{
		public Sprite highlightedSprite { get; set; }
		public Sprite pressedSprite { get; set; }
		public Sprite disabledSprite { get; set; }
	}

	public class Selectable : UIBehaviour
	{
		public enum Transition { None = 0, ColorTint = 1, SpriteSwap = 2, Animation = 3 }

		bool m_Interactable = true;
		ColorBlock m_Colors = new ColorBlock
		{
			normalColor = new Color(1f, 1f, 1f, 1f), highlightedColor = new Color(0.9607843f, 0.9607843f, 0.9607843f, 1f),
			pressedColor = new Color(0.78431374f, 0.78431374f, 0.78431374f, 1f), disabledColor = new Color(0.78431374f, 0.78431374f, 0.78431374f, 0.5019608f),
			colorMultiplier = 1f
		};
		Graphic m_TargetGraphic;

		public bool interactable { get { return m_Interactable; } set { m_Interactable = value; } }
		public Transition transition { get; } = Transition.ColorTint;
		public ColorBlock colors { get { return m_Colors; } set { m_Colors = value; } }
		public SpriteState spriteState { get; set; }
		// As on a scene's button, the target graphic is the Image on the selectable's own object.
		public Image image
		{
			get { if (m_TargetGraphic == null) m_TargetGraphic = GetComponent<Image>(); return m_TargetGraphic as Image; }
		}
		public virtual void Select()
		{
			if (EventSystem.current == null) return;
			EventSystem.current.SetSelectedGameObject(gameObject);
		}
	}

	public class Button : Selectable
	{
		[Serializable] public class ButtonClickedEvent : UnityEvent { }

		ButtonClickedEvent m_OnClick = new ButtonClickedEvent();
		public ButtonClickedEvent onClick { get { return m_OnClick; } }
	}

	public class Toggle : Selectable
	{
		[Serializable] public class ToggleEvent : UnityEvent<bool> { }

		bool m_IsOn;
		public ToggleEvent onValueChanged = new ToggleEvent();

		// A new value fires onValueChanged.
		public bool isOn
		{
			get { return m_IsOn; }
			set
			{
				if (m_IsOn == value) return;
				m_IsOn = value;
				onValueChanged.Invoke(m_IsOn);
			}
		}
	}

	public class Slider : Selectable
	{
		float m_Value;
		// Kept within the slider's range, 0 to 1.
		public float value { get { return m_Value; } set { m_Value = Mathf.Clamp01(value); } }
	}

	public class Scrollbar : Selectable
	{
		[Serializable] public class ScrollEvent : UnityEvent<float> { }

		float m_Value;
		ScrollEvent m_OnValueChanged = new ScrollEvent();
		public ScrollEvent onValueChanged { get { return m_OnValueChanged; } }

		// Between 0 and 1; a change fires onValueChanged.
		public float value
		{
			get { return m_Value; }
			set
			{
				float v = Mathf.Clamp01(value);
				if (m_Value == v) return;
				m_Value = v;
				m_OnValueChanged.Invoke(v);
			}
		}
	}
}
