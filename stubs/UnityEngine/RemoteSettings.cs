// Stand-in for Unity's RemoteSettings (no server: every getter returns its default), written from this project's calls.
namespace UnityEngine
{
	public static class RemoteSettings
	{
		public static int GetCount()
		{
			return 0;
		}

		public static int GetInt(string key, int defaultValue)
		{
			return defaultValue;
		}

		public static float GetFloat(string key, float defaultValue)
		{
			return defaultValue;
		}

		public static bool GetBool(string key, bool defaultValue)
		{
			return defaultValue;
		}
	}
}
