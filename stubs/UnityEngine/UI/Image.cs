// Stand-in for Unity UI's Image, written from this project's calls.
namespace UnityEngine.UI
{
	public class Image : Graphic
	{
		public Sprite sprite;
		public float fillAmount = 1f;
	}
}
