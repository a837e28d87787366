// Stand-in for the Unity engine's UI: the text and image fields the scripts set.
namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text;
	}

	public class Image : Behaviour
	{
		public Sprite sprite;

		public Color color = Color.white;

		public float fillAmount = 1f;
	}
}
