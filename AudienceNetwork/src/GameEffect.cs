/*
 * Destroys its own object after lifeTime seconds of scaled game time.
 */
using UnityEngine;

public class GameEffect : MonoBehaviour
{
	public float lifeTime = 2f;

	private float age;

	private void Update()
	{
		this.age += Time.deltaTime;
		if (this.age > this.lifeTime)
		{
			Destroy(this.gameObject);
		}
	}
}
