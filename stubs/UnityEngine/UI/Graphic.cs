// Stand-in for Unity UI's Graphic, written from this project's calls.
namespace UnityEngine.UI
{
	[RequireComponent(typeof(RectTransform))]
	public abstract class Graphic : MonoBehaviour
	{
		public Color color = Color.white;
	}
}
