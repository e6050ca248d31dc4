/*
 * Destroys its own GameObject once the time summed over frames passes time seconds.
 */
using UnityEngine;

public class DestroyAfterTime : MonoBehaviour {
    public float time = 1;
    public bool useUnscaledTime = false;
    float t;
    
	// Update is called once per frame
	void Update () {
        float dt = Time.deltaTime;
        // Unscaled time keeps counting while timeScale is zero.
        if (useUnscaledTime) dt = Time.unscaledDeltaTime;
        t += dt;
        if (t > time)
        {
            Destroy(gameObject);
        }
	}
}
