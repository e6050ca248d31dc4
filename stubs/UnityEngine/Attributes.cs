// Stand-in for the Unity engine's script attributes (Header, HideInInspector, CreateAssetMenu, ExecuteInEditMode, RequireComponent), written from this project's calls.
using System;

namespace UnityEngine
{
	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute(string header)
		{
		}
	}

	public class HideInInspector : Attribute
	{
	}

	public class CreateAssetMenuAttribute : Attribute
	{
		public string menuName { get; set; }
		public string fileName { get; set; }
	}

	public class ExecuteInEditMode : Attribute
	{
	}

	public class RequireComponent : Attribute
	{
		internal readonly Type type;

		public RequireComponent(Type requiredComponent)
		{
			type = requiredComponent;
		}
	}
}
