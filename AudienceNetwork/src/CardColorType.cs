/// <summary>
/// Four card colours valued 0 to 3 in order; Blue is the default.
/// </summary>
public enum CardColorType
{
	Blue,
	Purple,
	Gold,
	Gray
}
