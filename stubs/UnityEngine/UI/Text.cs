// Stand-in for Unity UI's Text, written from this project's calls.
namespace UnityEngine.UI
{
	public class Text : Graphic
	{
		public string text = "";
		public Font font;
		public int fontSize = 14;
		public TextAnchor alignment;
		public HorizontalWrapMode horizontalOverflow;
	}
}
