// Stand-in for Unity's UI (UnityEngine.UI): the parts that the game's scripts set and read.
using System;

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
		public int fontSize = 14;
		public Color color = Color.white;
	}

	public class Image : Behaviour
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	// value is kept within 0..maxValue.
	public class Slider : Behaviour
	{
		float _value, _maxValue = 1;

		public float maxValue
		{
			get { return _maxValue; }
			set { _maxValue = value; this.value = _value; }
		}

		public float value
		{
			get { return _value; }
			set { _value = Math.Min(Math.Max(value, 0), _maxValue); }
		}
	}

	public class GridLayoutGroup : Behaviour
	{
		public Vector2 cellSize;
	}
}
