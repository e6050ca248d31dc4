/// <summary>
/// Two currency kinds; Primary is zero, so it is the default.
/// </summary>
public enum CurrencyType
{
	Primary,
	Secondary
}
