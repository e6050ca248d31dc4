/// <summary>
/// coins is 0, the default; secondCurrency is 1.
/// </summary>
public enum RewardType
{
	coins,
	secondCurrency
}
