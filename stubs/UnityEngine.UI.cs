// Stand-in for the Unity engine's UI components (UnityEngine.UI): a text and an image, nothing drawn.
namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text = "";
	}

	public class Image : Component
	{
		public Sprite sprite;
		public Color color = new Color (1, 1, 1, 1);
	}
}
