/*
 * Pickup: Collect spawns its optional effect where it stands, then destroys itself.
 */
using UnityEngine;

public class Item : MonoBehaviour
{
	public GameEffect collectEffect;

	public virtual void Collect()
	{
		if (this.collectEffect)
		{
			Instantiate(this.collectEffect, this.transform.position, Quaternion.identity);
		}
		Destroy(this.gameObject);
	}
}
