// Stand-in for the Unity engine's PlayerPrefs, written through to PlayerPrefs.txt in the persistent-data folder, written from this project's calls.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		private static Dictionary<string, object> values;
		private static string file;

		private static Dictionary<string, object> Values
		{
			get
			{
				string path = Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");
				if (path != file)
				{
					file = path;
					values = new Dictionary<string, object>();
					foreach (string line in File.Exists(path) ? File.ReadAllLines(path) : new string[0])
					{
						string[] p = line.Split('\t');
						string v = Uri.UnescapeDataString(p[2]);
						values[Uri.UnescapeDataString(p[1])] = p[0] == "i" ? int.Parse(v, CultureInfo.InvariantCulture) : (object)v;
					}
				}
				return values;
			}
		}

		private static T Get<T>(string key, T defaultValue)
		{
			return Values.TryGetValue(key, out object v) && v is T t ? t : defaultValue;
		}

		private static void Set(string key, object value)
		{
			Values[key] = value;
			// Every Set rewrites the whole file at once, whereas Unity keeps changes in memory
			// until Save or application quit.
			Save();
		}

		public static int GetInt(string key, int defaultValue) { return Get(key, defaultValue); }
		public static string GetString(string key, string defaultValue) { return Get(key, defaultValue); }
		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetString(string key, string value) { Set(key, value); }

		public static void DeleteAll()
		{
			Values.Clear();
			Save();
		}

		public static void Save()
		{
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, object> pair in Values)
			{
				string type = pair.Value is int ? "i" : "s";
				lines.Add(type + "\t" + Uri.EscapeDataString(pair.Key) + "\t" + Uri.EscapeDataString(Convert.ToString(pair.Value, CultureInfo.InvariantCulture)));
			}
			File.WriteAllLines(file, lines);
		}

		internal static void Clear()
		{
			file = null;
		}
	}
}
