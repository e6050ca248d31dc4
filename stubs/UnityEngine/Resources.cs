// Stand-in for the Unity engine's Resources, TextAsset and JsonUtility (files beside the program, System.Text.Json), written from this project's calls.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public static class Resources
	{
		/// <summary>
		/// Any matching file comes back as a TextAsset of its text, whatever its kind, while Unity
		/// returns the imported asset as its own type.
		/// </summary>
		public static Object Load(string path)
		{
			string folder = Path.GetDirectoryName(Path.Combine(AppContext.BaseDirectory, "Resources", path));
			string file = Directory.Exists(folder) ? Array.Find(Directory.GetFiles(folder), f => Path.GetFileNameWithoutExtension(f) == Path.GetFileName(path)) : null;
			return file != null ? new TextAsset(File.ReadAllText(file)) { name = Path.GetFileName(path) } : null;
		}

		public static Object[] FindObjectsOfTypeAll(Type type)
		{
			List<Object> found = new List<Object>();
			foreach (Object o in Engine.AllObjects(false))
			{
				if (type.IsInstanceOfType(o))
				{
					found.Add(o);
				}
			}
			Array result = Array.CreateInstance(type, found.Count);
			for (int i = 0; i < found.Count; i++)
			{
				result.SetValue(found[i], i);
			}
			return (Object[])result;
		}

		public static T[] FindObjectsOfTypeAll<T>() where T : Object
		{
			return (T[])FindObjectsOfTypeAll(typeof(T));
		}
	}

	public class TextAsset : Object
	{
		private readonly string content;

		internal TextAsset(string text)
		{
			content = text;
		}

		public override string ToString()
		{
			return content;
		}
	}

	public static class JsonUtility
	{
		private static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

		public static T FromJson<T>(string json)
		{
			return JsonSerializer.Deserialize<T>(json, options);
		}
	}
}
