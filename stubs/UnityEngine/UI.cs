// Stand-in for Unity's UI components (UnityEngine.UI Image, Button, Text, Slider): plain state that the
// scripts set and read; nothing is drawn.
namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class Button : Behaviour
	{
		public bool interactable = true;

		public Image image { get { return GetComponent<Image>(); } }
	}

	public class Text : Behaviour
	{
		public string text = "";
		public Color color = new Color(0.196f, 0.196f, 0.196f);
	}

	public class Slider : Behaviour
	{
		float current;
		float maximum = 1;

		/// <summary>The value stays between 0 and maxValue.</summary>
		public float value { get { return current; } set { current = value < 0 ? 0 : value > maximum ? maximum : value; } }

		public float maxValue { get { return maximum; } set { maximum = value; this.value = current; } }
	}
}
