/*
 * While this is false, ShopMenu.SelectBoat ignores taps on boats.
 */
using UnityEngine;

public class ShopScroll : MonoBehaviour
{
	public bool interactable = true;
}
