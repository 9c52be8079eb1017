// Stand-in for Unity's UI package (UnityEngine.UI): images, texts, buttons and sliders keep their state;
// the host clicks buttons and slides sliders.
using System;
using UnityEngine.Events;

namespace UnityEngine.UI
{
	public class Graphic : Behaviour
	{
		public Color color = Color.white;
	}

	public class Image : Graphic
	{
		public Sprite sprite;
	}

	public class RawImage : Graphic
	{
		public Texture texture;
	}

	public class Text : Graphic
	{
		public string text = "";
	}

	public class Selectable : Behaviour
	{
		public bool interactable = true;
	}

	public class Button : Selectable
	{
		public ButtonClickedEvent onClick = new ButtonClickedEvent();

		public class ButtonClickedEvent : UnityEvent
		{
		}
	}

	public class Slider : Selectable
	{
		float current;
		public SliderEvent onValueChanged = new SliderEvent();

		/// <summary>Kept between 0 and 1; onValueChanged fires when the value changes.</summary>
		public float value
		{
			get { return current; }
			set
			{
				value = Math.Clamp(value, 0f, 1f);
				if (value == current)
					return;
				current = value;
				onValueChanged.Invoke(value);
			}
		}

		public class SliderEvent : UnityEvent<float>
		{
		}
	}
}
