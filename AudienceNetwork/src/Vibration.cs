using UnityEngine;

public static class Vibration
{
	public static bool isEnabled = true;

	/// <summary>
	/// force vibrates even while vibration is switched off in the options.
	/// </summary>
	public static void Impact(int strength, bool force)
	{
		if (isEnabled || force)
		{
			Handheld.Vibrate();
		}
	}

	public static void Notification(IosTapticFeedback.NotificationFeedback feedback)
	{
		if (isEnabled)
		{
			Handheld.Vibrate();
		}
	}
}
