/// <summary>
/// Ways a run can end; None, valued zero, is the default.
/// </summary>
public enum GameOverType
{
	None,
	Crash,
	LoseRace,
	WinRace
}
