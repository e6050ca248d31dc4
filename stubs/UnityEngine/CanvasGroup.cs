// Stand-in for the Unity engine's CanvasGroup, written from this project's calls.
namespace UnityEngine
{
	public class CanvasGroup : Component
	{
		public float alpha = 1f;
	}
}
