// Part of the stand-in for the Unity engine's UI: Graphic, Text, Image and RawImage (what they show is plain data).
using System;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	[RequireComponent(typeof(RectTransform))]
	public abstract class Graphic : UIBehaviour
	{
		Color m_Color = Color.white;
		bool m_RaycastTarget = true;

		public Color color { get { return m_Color; } set { m_Color = value; } }
		public bool raycastTarget { get { return m_RaycastTarget; } set { m_RaycastTarget = value; } }
		public RectTransform rectTransform { get { return (RectTransform)transform; } }
	}

	public class Text : Graphic
	{
		string m_Text = "";
		int m_FontSize = 14;

		public string text { get { return m_Text; } set { m_Text = value ?? ""; } }
		public int fontSize { get { return m_FontSize; } set { m_FontSize = value; } }
		public TextAnchor alignment { get; set; }

		// Measured without a font: a CJK (full-width) character is one font size wide, any other 0.55 of it;
		// a line is 1.2 font sizes high. The width is the widest line unwrapped.
		static float CharWidth(char c) { return c >= '\u2E80' ? 1f : 0.55f; }
		public float preferredWidth
		{
			get
			{
				float widest = 0;
				foreach (string line in m_Text.Split('\n'))
				{
					float w = 0;
					foreach (char c in line) w += CharWidth(c);
					widest = Math.Max(widest, w);
				}
				return widest * m_FontSize;
			}
		}
		// Lines wrap at the rectangle's width, as Unity's Text does (its overflow is Wrap by default).
		public float preferredHeight
		{
			get
			{
				float wrap = rectTransform.rect.width;
				int lines = 0;
				foreach (string line in m_Text.Split('\n'))
				{
					lines++;
					float w = 0;
					foreach (char c in line)
					{
						float cw = CharWidth(c) * m_FontSize;
						if (w > 0 && wrap > 0 && w + cw > wrap) { lines++; w = 0; }
						w += cw;
					}
				}
				return lines * m_FontSize * 1.2f;
			}
		}
	}

	public class Image : Graphic
	{
		public Sprite sprite { get; set; }
	}

	public class RawImage : Graphic
	{
		public Texture texture { get; set; }
		// The rectangle takes the texture's size in pixels.
		public void SetNativeSize()
		{
			if (texture == null) return;
			rectTransform.anchorMax = rectTransform.anchorMin;
			rectTransform.sizeDelta = new Vector2(texture.width, texture.height);
		}
	}
}
