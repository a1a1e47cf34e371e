/*
 * Stand-in for the Unity engine's UI module (UnityEngine.UI): the components keep the values the
 * scripts set (sprite, colour, text, slider value) and draw nothing.
 */
using System;
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.Events
{
	public class UnityEvent<T0>
	{
		readonly List<Action<T0>> m_Listeners = new List<Action<T0>>();
		public void AddListener(Action<T0> call) { m_Listeners.Add(call); }
		public void Invoke(T0 arg) { foreach (Action<T0> a in m_Listeners.ToArray()) a(arg); }
	}
}

namespace UnityEngine.UI
{
	public abstract class Graphic : UIBehaviour
	{
		public Color color { get; set; } = Color.white;
		public bool raycastTarget { get; set; } = true;
		public RectTransform rectTransform { get { return (RectTransform)transform; } }
	}

	public class Image : Graphic
	{
		public Sprite sprite { get; set; }
	}

	public class RawImage : Graphic
	{
		public Texture texture { get; set; }
		/// <summary>Sizes the image to its texture.</summary>
		public void SetNativeSize()
		{
			if (texture != null) rectTransform.sizeDelta = new Vector2(texture.width, texture.height);
		}
	}

	public class Text : Graphic
	{
		public string text { get; set; } = "";
	}

	public class Slider : UIBehaviour
	{
		public class SliderEvent : Events.UnityEvent<float> { }
		float m_Value;
		public SliderEvent onValueChanged { get; set; } = new SliderEvent();
		/// <summary>Clamped to 0..1; a change calls onValueChanged, as a drag would.</summary>
		public float value
		{
			get { return m_Value; }
			set
			{
				float v = Mathf.Clamp01(value);
				if (v == m_Value) return;
				m_Value = v;
				onValueChanged.Invoke(v);
			}
		}
	}

	public class CanvasScaler : UIBehaviour
	{
		public float matchWidthOrHeight { get; set; }
	}
}
