// Stand-in for Unity UI's Toggle, written from this project's calls.
namespace UnityEngine.UI
{
	public class Toggle : Selectable
	{
		public bool isOn;
	}
}
