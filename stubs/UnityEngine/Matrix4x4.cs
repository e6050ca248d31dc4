// Stand-in for the Unity engine's Matrix4x4 (only what a gizmo call compiles against), written from this project's calls.
namespace UnityEngine
{
	public struct Matrix4x4
	{
		public static Matrix4x4 TRS(Vector3 position, Quaternion rotation, Vector3 scale)
		{
			return new Matrix4x4();
		}
	}
}
