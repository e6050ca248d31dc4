/*
 * Replaces itself in Awake with a ramp prefab chosen by type, carrying over its position,
 * rotation, scale and parent and multiplying the push strength by power. Long has no prefab, so
 * only the spawner is removed.
 */
using UnityEngine;

public class RampSpawner : MonoBehaviour 
{
	public Type type;
    public float power = 1f; 

	void Awake()
	{
		JumpRamp prefab = null;
		switch (type)
		{
		case RampSpawner.Type.Small:
			prefab = The.generateTrack.smallRampPrefab;
			break;
		case RampSpawner.Type.Big:
			prefab = The.generateTrack.bigRampPrefab;
			break;
		case RampSpawner.Type.Long:
			break;
		}

		if(prefab != null)
		{
            JumpRamp ramp = Instantiate(prefab, this.transform.position, this.transform.rotation);
            ramp.pushMultiplier *= power;
            // The ramp is deactivated while its scale and parent are set, then reactivated, so its
            // enable callbacks run again with the final placement.
            ramp.gameObject.SetActive(false);
			ramp.transform.localScale = this.transform.localScale;
			ramp.transform.SetParent(this.transform.parent);
			ramp.gameObject.SetActive(true);
		}

		Destroy(this.gameObject);
	}

	public enum Type
	{
		Small,
		Big,
		Long
	}
}
