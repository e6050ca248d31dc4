// Stand-in for Unity UI's Selectable and SpriteState, written from this project's calls.
namespace UnityEngine.UI
{
	public struct SpriteState
	{
		public Sprite pressedSprite;
		public Sprite disabledSprite;
	}

	[RequireComponent(typeof(RectTransform))]
	public class Selectable : MonoBehaviour
	{
		public bool interactable = true;
		public SpriteState spriteState;

		public Animator animator { get { return GetComponent<Animator>(); } }
	}
}
