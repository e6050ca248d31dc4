// Stand-in for the Unity engine's audio (AudioClip, AudioSource, AudioListener), silent, written from this project's calls.
namespace UnityEngine
{
	public class AudioClip : Object
	{
	}

	public class AudioSource : Component
	{
		public float volume { get; set; } = 1f;
	}

	public static class AudioListener
	{
		public static float volume { get; set; } = 1f;
	}
}
