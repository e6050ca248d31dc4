// Stand-in for Unity UI's Slider, written from this project's calls.
namespace UnityEngine.UI
{
	public class Slider : Selectable
	{
		public float value;
	}
}
