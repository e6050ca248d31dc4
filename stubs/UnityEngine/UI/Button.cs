// Stand-in for Unity UI's Button, written from this project's calls.
using UnityEngine.Events;

namespace UnityEngine.UI
{
	public class Button : Selectable
	{
		public class ButtonClickedEvent : UnityEvent
		{
		}

		public ButtonClickedEvent onClick = new ButtonClickedEvent();
	}
}
