// Stand-in for the Unity engine's Gradient, GradientColorKey and GradientAlphaKey, written from this project's calls.
namespace UnityEngine
{
	public struct GradientColorKey
	{
		public Color color;
		public float time;

		public GradientColorKey(Color color, float time)
		{
			this.color = color;
			this.time = time;
		}
	}

	public struct GradientAlphaKey
	{
		public float alpha;
		public float time;

		public GradientAlphaKey(float alpha, float time)
		{
			this.alpha = alpha;
			this.time = time;
		}
	}

	public class Gradient
	{
		private GradientColorKey[] colorKeys = { new GradientColorKey(Color.white, 0f), new GradientColorKey(Color.white, 1f) };
		private GradientAlphaKey[] alphaKeys = { new GradientAlphaKey(1f, 0f), new GradientAlphaKey(1f, 1f) };

		public void SetKeys(GradientColorKey[] colorKeys, GradientAlphaKey[] alphaKeys)
		{
			this.colorKeys = colorKeys;
			this.alphaKeys = alphaKeys;
		}

		public Color Evaluate(float time)
		{
			Color color = colorKeys[colorKeys.Length - 1].color;
			for (int i = 0; i < colorKeys.Length; i++)
			{
				if (time <= colorKeys[i].time)
				{
					color = i == 0 ? colorKeys[0].color : Color.Lerp(colorKeys[i - 1].color, colorKeys[i].color, (time - colorKeys[i - 1].time) / (colorKeys[i].time - colorKeys[i - 1].time));
					break;
				}
			}
			color.a = alphaKeys[alphaKeys.Length - 1].alpha;
			for (int i = 0; i < alphaKeys.Length; i++)
			{
				if (time <= alphaKeys[i].time)
				{
					color.a = i == 0 ? alphaKeys[0].alpha : Mathf.Lerp(alphaKeys[i - 1].alpha, alphaKeys[i].alpha, (time - alphaKeys[i - 1].time) / (alphaKeys[i].time - alphaKeys[i - 1].time));
					break;
				}
			}
			return color;
		}
	}
}
