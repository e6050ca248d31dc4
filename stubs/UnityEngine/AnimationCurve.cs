// Stand-in for the Unity engine's AnimationCurve (Hermite keys, clamped outside), written from this project's calls.
using System.Collections.Generic;

namespace UnityEngine
{
	public class AnimationCurve
	{
		private readonly List<Keyframe> keys = new List<Keyframe>();

		public int AddKey(Keyframe key)
		{
			int index = 0;
			while (index < keys.Count && keys[index].time < key.time)
			{
				index++;
			}
			if (index < keys.Count && keys[index].time == key.time)
			{
				return -1;
			}
			keys.Insert(index, key);
			return index;
		}

		/// <summary>
		/// Always clamps outside the keys, ignoring the wrap modes that Unity follows.
		/// </summary>
		public float Evaluate(float time)
		{
			if (keys.Count == 0)
			{
				return 0f;
			}
			if (time <= keys[0].time)
			{
				return keys[0].value;
			}
			int i = 1;
			while (i < keys.Count && keys[i].time < time)
			{
				i++;
			}
			if (i == keys.Count)
			{
				return keys[i - 1].value;
			}
			Keyframe a = keys[i - 1];
			Keyframe b = keys[i];
			float dt = b.time - a.time;
			float s = (time - a.time) / dt;
			float s2 = s * s;
			float s3 = s2 * s;
			return (2f * s3 - 3f * s2 + 1f) * a.value + (s3 - 2f * s2 + s) * a.outTangent * dt
				+ (-2f * s3 + 3f * s2) * b.value + (s3 - s2) * b.inTangent * dt;
		}
	}
}
