// Stand-in for the Unity engine's physics (Physics.Raycast, RaycastHit, Rigidbody, Collider), kept plain, written from this project's calls.
namespace UnityEngine
{
	public struct RaycastHit
	{
		public Vector3 point { get; }
	}

	public static class Physics
	{
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = default(RaycastHit);
			return false;
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity { get; set; }
		public bool isKinematic { get; set; }
	}

	public class Collider : Component
	{
	}
}
