using UnityEngine;

/// <summary>
/// Keeps a UI element over a point of the 3D world: the point plus worldOffset is projected by
/// worldCamera onto the screen, where a screen-space canvas places its elements.
/// </summary>
public class WorldToCanvasRect : MonoBehaviour
{
	public Camera worldCamera;

	public Vector3 worldOffset = new Vector3(0f, 2f, 0f);

	[HideInInspector]
	public Vector3 worldPosition;

	private void LateUpdate()
	{
		Refresh();
	}

	public void Refresh()
	{
		transform.position = worldCamera.WorldToScreenPoint(worldPosition + worldOffset);
	}
}
