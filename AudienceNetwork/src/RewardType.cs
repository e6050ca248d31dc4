/// <summary>
/// primaryCurrency is 0, the default; secondCurrency is 1.
/// </summary>
public enum RewardType
{
	primaryCurrency,
	secondCurrency
}
