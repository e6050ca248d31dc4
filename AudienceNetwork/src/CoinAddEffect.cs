using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The "+coins" popup over the player's boat after flips. Its animator's "Disappear" trigger ends
/// it.
/// </summary>
public class CoinAddEffect : MonoBehaviour
{
	public Animator anim;

	public Text text;

	public WorldToCanvasRect worldToCanvasRect;

	/// <summary>
	/// Public because GuiControl calls it once before the popup is shown.
	/// </summary>
	public void FixedUpdate()
	{
		worldToCanvasRect.worldPosition = The.player.transform.position;
	}
}
