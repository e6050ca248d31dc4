// Stand-in for Unity UI's RawImage, written from this project's calls.
namespace UnityEngine.UI
{
	public class RawImage : Graphic
	{
		public Texture texture;

		public void SetNativeSize()
		{
			if (texture != null)
			{
				GetComponent<RectTransform>().sizeDelta = new Vector2(texture.width, texture.height);
			}
		}
	}
}
