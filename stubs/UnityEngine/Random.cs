// Stand-in for the Unity engine's Random, written from this project's calls.
namespace UnityEngine
{
	public static class Random
	{
		private static readonly System.Random source = new System.Random();

		public static float value { get { return source.Next(0, 16777217) / 16777216f; } }

		public static int Range(int min, int max) { return min < max ? source.Next(min, max) : min; }

		public static float Range(float min, float max) { return min + (max - min) * value; }

		public static Vector3 insideUnitSphere
		{
			get
			{
				while (true)
				{
					Vector3 v = new Vector3(Range(-1f, 1f), Range(-1f, 1f), Range(-1f, 1f));
					if (v.magnitude <= 1f)
					{
						return v;
					}
				}
			}
		}
	}
}
