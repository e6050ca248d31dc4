// Stand-in for the Unity engine's Rect, written from this project's calls.
namespace UnityEngine
{
	public struct Rect
	{
		public float width;
	}
}
