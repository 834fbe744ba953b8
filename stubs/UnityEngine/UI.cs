// Stand-in for Unity's UI (not Unity): the texts, sliders and images that the scripts write to.
namespace UnityEngine
{
	public class Sprite : Object
	{
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text;
	}

	public class Slider : Behaviour
	{
		float current;
		public float maxValue = 1;

		// Held between 0 and maxValue, as a slider's handle is.
		public float value
		{
			get => current;
			set => current = System.Math.Clamp(value, 0, maxValue);
		}
	}

	public class Image : Behaviour
	{
		public Sprite sprite;
		public Color color = new Color(1, 1, 1, 1);
	}
}
