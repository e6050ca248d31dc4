// Stand-in for the Unity engine's Application, Debug and Handheld (console output, data folder), written from this project's calls.
using System;
using System.IO;

namespace UnityEngine
{
	public enum NetworkReachability
	{
		NotReachable,
		ReachableViaLocalAreaNetwork
	}

	public static class Application
	{
		/// <summary>
		/// Unlike Unity's per-app platform folder, the path comes from GAME_DATA_PATH or a
		/// PersistentData folder in the working directory, created on read.
		/// </summary>
		public static string persistentDataPath
		{
			get
			{
				string path = Environment.GetEnvironmentVariable("GAME_DATA_PATH");
				if (string.IsNullOrEmpty(path))
				{
					path = Path.Combine(Directory.GetCurrentDirectory(), "PersistentData");
				}
				Directory.CreateDirectory(path);
				return path;
			}
		}

		public static string unityVersion { get { return "stand-in"; } }
		public static string version { get { return "1.0"; } }
		public static bool isPlaying { get { return true; } }
		public static int targetFrameRate { get; set; } = -1;
		public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;

		public static void OpenURL(string url)
		{
			Console.WriteLine("OpenURL " + url);
		}
	}

	public static class Debug
	{
		public static bool isDebugBuild { get { return true; } }

		public static void Log(object message)
		{
			Console.WriteLine(message);
		}

		public static void LogError(object message)
		{
			Console.WriteLine("Error: " + message);
		}
	}

	public static class Handheld
	{
		public static void Vibrate()
		{
			Console.WriteLine("Handheld.Vibrate");
		}
	}
}
