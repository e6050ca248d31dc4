/// <summary>
/// Chooses Delta, UnscaledDelta or FixedDelta as the time step; Delta, valued zero, is the default.
/// </summary>
public enum TimeScaleType
{
	Delta,
	UnscaledDelta,
	FixedDelta
}
