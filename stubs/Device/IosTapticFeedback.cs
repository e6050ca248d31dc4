// Stand-in for the phone plug-in IosTapticFeedback (iOS haptics), written from this project's calls.
using System;

public static class IosTapticFeedback
{
	public enum NotificationFeedback { Success, Warning, Error }

	public enum ImpactFeedback { Light, Medium, Heavy }

	public static void Notification(NotificationFeedback feedback)
	{
		Console.WriteLine("Taptic notification " + feedback);
	}

	public static void Impact(ImpactFeedback feedback)
	{
		Console.WriteLine("Taptic impact " + feedback);
	}
}
