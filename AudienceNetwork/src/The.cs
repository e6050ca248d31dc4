/// <summary>
/// The scene's single instances, each set in its component's Awake.
/// </summary>
public static class The
{
	/// <summary>
	/// Ads calls it to give input back after a failed, skipped or unavailable video, and to pay
	/// rewards.
	/// </summary>
	public static GuiControl guiControl;

	public static GameLogic gameLogic;

	public static PlayerControl player;

	/// <summary>
	/// Stays null until ResourceManager's Awake runs, and CurrencyParticle.Refresh reads its
	/// sprites, so Refresh must not be called before then.
	/// </summary>
	public static ResourceManager resources;

	public static MissionScreen missionScreen;

	public static GenerateTrack generateTrack;

	public static Sound sound;

	public static Challenges challanges;

	public static ShopMenu shopMenu;

	public static Purchaser purchaser;

	public static OptionsMenu optionsMenu;

	public static GameCamera gameCamera;

	public static OfflineBonus offlineBonus;

	public static RacingControl racingControl;
}
