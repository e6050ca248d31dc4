// Stand-in for the Unity engine's Android bridge (AndroidJavaClass, AndroidJavaObject: calls are printed) and WWW (local files), written from this project's calls.
using System;
using System.IO;

namespace UnityEngine
{
	public class AndroidJavaObject : IDisposable
	{
		internal AndroidJavaObject()
		{
		}

		public T GetStatic<T>(string fieldName)
		{
			return (T)(object)new AndroidJavaObject();
		}

		/// <summary>
		/// Only prints the method name and arguments; unlike Unity, which calls into Java, no Java
		/// code runs.
		/// </summary>
		public void Call(string methodName, params object[] args)
		{
			Console.WriteLine("AndroidJavaObject.Call " + methodName + (args.Length > 0 ? " " + string.Join(" ", args) : ""));
		}

		public void Dispose()
		{
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className)
		{
		}
	}

	public class WWW : IDisposable
	{
		private byte[] bytes;

		/// <summary>
		/// Reads local files only, with no download.
		/// </summary>
		public WWW(string url)
		{
			string path = url.StartsWith("jar:file://") ? url.Substring("jar:file://".Length) : url;
			if (File.Exists(path))
			{
				bytes = File.ReadAllBytes(path);
			}
			else
			{
				error = "Couldn't open file " + path;
			}
		}

		public string error { get; }

		public Texture2D texture
		{
			get
			{
				bool png = bytes != null && bytes.Length >= 24 && bytes[1] == 'P' && bytes[2] == 'N' && bytes[3] == 'G';
				return png ? new Texture2D(BigEndian(16), BigEndian(20)) : new Texture2D(0, 0);
			}
		}

		public void Dispose()
		{
			bytes = null;
		}

		private int BigEndian(int at)
		{
			return bytes[at] << 24 | bytes[at + 1] << 16 | bytes[at + 2] << 8 | bytes[at + 3];
		}
	}
}
