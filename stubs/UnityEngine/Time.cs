// Stand-in for the Unity engine's Time and Input, driven by the host's fixed-step frames, written from this project's calls.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		internal static double timeD, realD;

		public static float deltaTime { get; private set; }
		public static float unscaledDeltaTime { get; private set; }
		public static float time { get { return (float)timeD; } }
		/// <summary>
		/// Sums the host's fixed steps instead of reading Unity's wall clock.
		/// </summary>
		public static float realtimeSinceStartup { get { return (float)realD; } }
		public static float timeScale { get; set; } = 1f;
		public static int frameCount { get; private set; }

		internal static void Advance(float step)
		{
			frameCount++;
			unscaledDeltaTime = step;
			deltaTime = step * timeScale;
			timeD += deltaTime;
			realD += step;
		}

		internal static void Clear()
		{
			timeD = realD = 0;
			deltaTime = unscaledDeltaTime = 0f;
			timeScale = 1f;
			frameCount = 0;
		}
	}

	public enum KeyCode
	{
		Escape = 27
	}

	public static class Input
	{
		internal static HashSet<KeyCode> nextKeys = new HashSet<KeyCode>(), keys = new HashSet<KeyCode>();
		internal static bool nextTouch, touch;

		public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }
		/// <summary>
		/// Only button 0 reads true here, unlike Unity, which tracks every mouse button.
		/// </summary>
		public static bool GetMouseButton(int button) { return button == 0 && touch; }

		internal static void Advance()
		{
			keys = nextKeys;
			nextKeys = new HashSet<KeyCode>();
			touch = nextTouch;
		}

		internal static void Clear()
		{
			nextKeys.Clear();
			keys.Clear();
			nextTouch = touch = false;
		}
	}
}
