/*
 * Logs the clip's name instead of playing it, when enabled and given a clip.
 */
using UnityEngine;

public static class Audio
{
	public static bool enabled = true;

	public static void PlayClip(AudioClip clip, float volume = 1f)
	{
		if (!enabled || clip == null)
		{
			return;
		}
		Debug.Log("Audio " + clip.name);
	}
}
