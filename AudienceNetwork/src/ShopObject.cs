/*
 * Ties one ShipSkin to a GameObject and holds no logic.
 */
using UnityEngine;

public class ShopObject : MonoBehaviour
{
	public ShipSkin skin;
}
