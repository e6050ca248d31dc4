/// <summary>
/// Game phases valued 0 to 3 in declaration order; MainMenu is the default.
/// </summary>
public enum GameState
{
	MainMenu,
	Gameplay,
	GameOver,
	GameOverCoinsCollected
}
