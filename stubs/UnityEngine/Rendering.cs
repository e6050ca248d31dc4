// Stand-in for the Unity engine's rendering types (Animator, Renderer, Mesh, Material, Camera, Canvas, Sprite, Texture, Font, Gizmos), no renderer, written from this project's calls.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TextAnchor
	{
		UpperLeft,
		UpperCenter,
		UpperRight,
		MiddleLeft,
		MiddleCenter,
		MiddleRight,
		LowerLeft,
		LowerCenter,
		LowerRight
	}

	public enum HorizontalWrapMode
	{
		Overflow
	}

	/// <summary>
	/// Parameters are only stored: with no state machine, a trigger stays set until ResetTrigger or
	/// Rebind, whereas Unity's transitions consume it.
	/// </summary>
	public class Animator : Component
	{
		[NonSerialized] private Dictionary<string, bool> parameters = new Dictionary<string, bool>();
		[NonSerialized] internal string state;

		public void Play(string stateName, int layer = -1, float normalizedTime = float.NegativeInfinity) { state = stateName; }
		public void SetTrigger(string name) { parameters[name] = true; }
		public void ResetTrigger(string name) { parameters[name] = false; }
		public void SetBool(string name, bool value) { parameters[name] = value; }
		public bool GetBool(string name) { return parameters.TryGetValue(name, out bool v) && v; }

		public void Rebind()
		{
			parameters.Clear();
			state = null;
		}
	}

	public class Renderer : Component
	{
		private Material[] shared = new Material[0];
		[NonSerialized] private bool ownCopies;

		public Material material
		{
			get { return materials.Length > 0 ? materials[0] : null; }
			set
			{
				shared = new Material[] { value };
				ownCopies = false;
			}
		}

		public Material[] materials
		{
			get
			{
				if (!ownCopies)
				{
					ownCopies = true;
					shared = Array.ConvertAll(shared, m => m == null ? null : (Material)Object.Instantiate(m));
				}
				return (Material[])shared.Clone();
			}
		}
	}

	public class MeshRenderer : Renderer
	{
	}

	public class MeshFilter : Component
	{
		public Mesh mesh { get; set; }
	}

	public class Mesh : Object
	{
	}

	public class Shader : Object
	{
	}

	public class Material : Object
	{
		public Shader shader { get; set; }

		public void SetFloat(string name, float value)
		{
		}
	}

	public class Camera : Component
	{
		/// <summary>
		/// Returns camera-local coordinates, not Unity's pixel screen position.
		/// </summary>
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			return transform.InverseOf(position);
		}
	}

	[RequireComponent(typeof(RectTransform))]
	public class Canvas : Component
	{
	}

	public class Sprite : Object
	{
	}

	public class Texture : Object
	{
		public int width { get; internal set; }
		public int height { get; internal set; }
	}

	public class Texture2D : Texture
	{
		internal Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}
	}

	public class Font : Object
	{
		public static string[] GetOSInstalledFontNames()
		{
			// A fixed list here, where Unity lists the system's installed fonts.
			return new string[] { "Arial" };
		}

		public static Font CreateDynamicFontFromOSFont(string fontname, int size)
		{
			return new Font { name = fontname };
		}
	}

	public static class Gizmos
	{
		public static Matrix4x4 matrix { get; set; }
		public static Color color { get; set; }

		public static void DrawCube(Vector3 center, Vector3 size)
		{
		}
	}
}
