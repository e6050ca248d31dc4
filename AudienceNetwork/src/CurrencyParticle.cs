using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A coin or gem that bursts out along velocity and then flies into its target (a currency
/// counter). It runs on unscaled time, so it also flies while the game is paused or slowed.
/// </summary>
public class CurrencyParticle : MonoBehaviour
{
	public CurrencyType type;

	public Transform target;

	public Vector3 velocity;

	/// <summary>
	/// When set, the particle only drifts for pauseTime before it heads for the target.
	/// </summary>
	public bool pauseBeforeMovement = true;

	/// <summary>
	/// Homing runs over 1 / targetSpeed seconds: 2 takes half a second.
	/// </summary>
	public float targetSpeed = 2f;

	private const float pauseTime = 0.4f;

	private const float damping = 4f;

	private const float maxLifetime = 5f;

	private Vector3 driftPosition;

	private float time;

	private float homing;

	public void Refresh()
	{
		GetComponent<Image>().sprite = type == CurrencyType.Primary ? The.resources.sprites.coinIcon : The.resources.sprites.gemIcon;
	}

	private void Start()
	{
		driftPosition = transform.position;
	}

	private void Update()
	{
		float deltaTime = Time.unscaledDeltaTime;
		time += deltaTime;
		// The drift goes on under the homing, which starts from the drifting point.
		driftPosition += velocity * deltaTime;
		velocity *= Mathf.Max(0f, 1f - damping * deltaTime);
		if (pauseBeforeMovement && time < pauseTime)
		{
			transform.position = driftPosition;
			return;
		}
		if (target == null || time > maxLifetime)
		{
			Destroy(gameObject);
			return;
		}
		homing = Mathf.Min(1f, homing + deltaTime * targetSpeed);
		// Eased in, so the particle leaves slowly and arrives fast.
		transform.position = Vector3.Lerp(driftPosition, target.position, homing * homing);
		if (homing >= 1f)
		{
			Destroy(gameObject);
		}
	}
}
