// Stand-in for the Unity engine's SceneManager and Scene (scenes built by host-registered builders), written from this project's calls.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name { get; internal set; }
		public int buildIndex { get; internal set; }
	}

	public static class SceneManager
	{
		private static readonly List<string> names = new List<string>();
		private static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
		private static Scene active = new Scene { name = "", buildIndex = -1 };
		internal static string pending;

		/// <summary>
		/// Not in Unity, where scenes come from the Build Settings; here a name's build index is
		/// the order of its first registration.
		/// </summary>
		public static void Register(string name, Action build)
		{
			if (!builders.ContainsKey(name))
			{
				names.Add(name);
			}
			builders[name] = build;
		}

		public static void LoadScene(string sceneName)
		{
			pending = sceneName;
		}

		public static Scene GetActiveScene()
		{
			return active;
		}

		internal static void LoadPending()
		{
			string sceneName = pending;
			pending = null;
			if (!builders.TryGetValue(sceneName, out Action build))
			{
				Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because it has not been registered");
				return;
			}
			foreach (GameObject g in Engine.objects.ToArray())
			{
				if (!g.destroyed && g.tr.parentT == null && !g.kept)
				{
					Object.DestroyImmediate(g);
				}
			}
			active = new Scene { name = sceneName, buildIndex = names.IndexOf(sceneName) };
			build();
		}

		internal static void Clear()
		{
			names.Clear();
			builders.Clear();
			pending = null;
			active = new Scene { name = "", buildIndex = -1 };
		}
	}
}
