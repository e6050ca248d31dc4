/// <summary>
/// Six notification icon choices numbered from zero; Bell is the default.
/// </summary>
public enum NotificationIcon
{
	Bell,
	Clock,
	Event,
	Heart,
	Message,
	Star
}
