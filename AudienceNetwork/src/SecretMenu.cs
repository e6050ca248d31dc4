using UnityEngine;

/// <summary>
/// Debug helpers: the remote settings version and the average frame rate of a race.
/// </summary>
public static class SecretMenu
{
	public static int settingsVersion = 0;

	private static bool counting;

	private static int startFrame;

	private static float startTime;

	public static void StartFpsCount()
	{
		counting = true;
		startFrame = Time.frameCount;
		startTime = Time.realtimeSinceStartup;
	}

	/// <summary>
	/// Logs once per StartFpsCount, so a second game-over pass logs nothing.
	/// </summary>
	public static void StopFpsCount()
	{
		if (!counting)
		{
			return;
		}
		counting = false;
		float time = Time.realtimeSinceStartup - startTime;
		if (time > 0f)
		{
			Debug.Log("Average fps: " + ((Time.frameCount - startFrame) / time).ToString("F1"));
		}
	}
}
