// Stand-in for the Unity engine's Object and ScriptableObject (null rules, Instantiate, Destroy), written from this project's calls.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		private string objectName = "";

		public virtual string name { get { return objectName; } set { objectName = value; } }

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || a.destroyed, bNull = (object)b == null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public static implicit operator bool(Object o) { return o != null; }

		public override bool Equals(object other) { return (other == null || other is Object) && this == (other as Object); }

		public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }

		public override string ToString() { return name + " (" + GetType().FullName + ")"; }

		internal Object Copy() { return (Object)MemberwiseClone(); }

		/// <summary>
		/// A null original fails here with a NullReferenceException from Copy, unlike Unity, which
		/// throws an ArgumentException.
		/// </summary>
		public static T Instantiate<T>(T original) where T : Object { return (T)Engine.Clone(original, null, false, default, default); }

		public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)Engine.Clone(original, parent, false, default, default); }

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return (T)Engine.Clone(original, null, true, position, rotation); }

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object { return (T)Engine.Clone(original, parent, true, position, rotation); }

		public static void Destroy(Object obj)
		{
			if (obj != null && !Engine.pendingDestroy.Contains(obj))
			{
				Engine.pendingDestroy.Add(obj);
			}
		}

		public static void DestroyImmediate(Object obj) { Engine.DestroyNow(obj); }

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			if (go != null)
			{
				// Any GameObject is flagged, child or root, unlike Unity, where DontDestroyOnLoad
				// only takes effect on root objects.
				go.kept = true;
			}
		}

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			List<T> found = new List<T>();
			foreach (Object o in Engine.AllObjects(true))
			{
				if (o is T t)
				{
					found.Add(t);
				}
			}
			return found.ToArray();
		}
	}

	public class ScriptableObject : Object
	{
	}
}
