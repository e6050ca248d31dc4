/// <summary>
/// Detail level enum with High as zero, so High is the default.
/// </summary>
public enum DetailMode
{
	High,
	Low
}
