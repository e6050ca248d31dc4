using UnityEngine;

/// <summary>
/// The game's sound effects, played through Audio.PlayClip. boostStartSounds holds one clip per
/// boost strength; index 2 starts a head-start boost.
/// </summary>
public class Sound : MonoBehaviour
{
	public AudioClip getCrown;

	public AudioClip coinExplosion;

	public AudioClip luckyFindCollect;

	public AudioClip perfectSound;

	public AudioClip challengeCompletedPopup;

	public AudioClip click;

	public AudioClip[] boostStartSounds;

	private void Awake()
	{
		The.sound = this;
	}
}
