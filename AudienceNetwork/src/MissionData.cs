/*
 * Stores a challenge type, a completion target and a reward as an asset that can be created from
 * the editor menu.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "Mission data")]
public class MissionData : ScriptableObject
{
	public ChallengeType misionType = ChallengeType.TotalFlips;

	public float challangeCompleteValue = 50f;

	public int reward = 10;
}
