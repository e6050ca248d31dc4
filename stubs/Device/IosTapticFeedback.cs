// Stand-in for the phone plug-in IosTapticFeedback (iOS haptics), written from this project's calls.
public static class IosTapticFeedback
{
	public enum NotificationFeedback { Success }
}
