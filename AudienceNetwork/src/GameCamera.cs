/*
 * Registers itself as The.gameCamera; its finish-line and boost hooks only write debug log lines.
 */
using UnityEngine;

public class GameCamera : MonoBehaviour
{
	private void Awake()
	{
		The.gameCamera = this;
	}

	public void FinishlineEffects()
	{
		Debug.Log("Finish line effects");
	}

	public void BoostParticles(int level)
	{
		Debug.Log("Boost particles " + level);
	}
}
