/*
 * A jump's vertical speed is pushMultiplier times the shared jumpBoostMultiplier.
 */
using UnityEngine;

public class JumpRamp : MonoBehaviour
{
	public static float jumpBoostMultiplier = 1f;

	public float pushMultiplier = 20f;
}
