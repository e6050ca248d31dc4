// Stand-in for the Unity engine's GameObject (object model, activation, components, SendMessage), written from this project's calls.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal Transform tr;
		internal bool self, hier, kept;

		public GameObject(string name) : this(name, false)
		{
			self = hier = true;
		}

		internal GameObject(string name, bool rect)
		{
			this.name = name;
			tr = rect ? new RectTransform() : new Transform();
			tr.go = this;
			components.Add(tr);
			Engine.objects.Add(this);
		}

		public Transform transform { get { return tr; } }
		public GameObject gameObject { get { return this; } }
		public int layer { get; set; }
		public bool activeSelf { get { return self; } }
		public bool activeInHierarchy { get { return hier; } }

		public void SetActive(bool value)
		{
			if (self != value)
			{
				self = value;
				Engine.Refresh(this);
			}
		}

		public static GameObject Find(string name)
		{
			string path = name.TrimStart('/');
			int slash = path.IndexOf('/');
			string first = slash < 0 ? path : path.Substring(0, slash);
			foreach (GameObject g in Engine.objects)
			{
				if (g.destroyed || !g.hier || g.name != first || (name.StartsWith("/") && g.tr.parentT != null))
				{
					continue;
				}
				Transform t = slash < 0 ? g.tr : g.tr.Find(path.Substring(slash + 1));
				if (t != null && t.go.hier)
				{
					return t.go;
				}
			}
			return null;
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components)
			{
				if (c is T t)
				{
					return t;
				}
			}
			return default(T);
		}

		public Component GetComponent(Type type)
		{
			return components.Find(type.IsInstanceOfType);
		}

		internal Component[] GetComponents(Type type)
		{
			return components.FindAll(type.IsInstanceOfType).ToArray();
		}

		public T[] GetComponents<T>()
		{
			List<T> found = new List<T>();
			foreach (Component c in components)
			{
				if (c is T t)
				{
					found.Add(t);
				}
			}
			return found.ToArray();
		}

		public T GetComponentInChildren<T>()
		{
			T[] all = GetComponentsInChildren<T>(false);
			return all.Length > 0 ? all[0] : default(T);
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			List<T> found = new List<T>();
			Collect(this, includeInactive, found);
			return found.ToArray();
		}

		private static void Collect<T>(GameObject g, bool includeInactive, List<T> found)
		{
			if (!includeInactive && !g.hier)
			{
				return;
			}
			foreach (Component c in g.components)
			{
				if (c is T t)
				{
					found.Add(t);
				}
			}
			foreach (Transform child in g.tr.children)
			{
				Collect(child.go, includeInactive, found);
			}
		}

		internal T GetComponentInParent<T>()
		{
			for (Transform t = tr; t != null; t = t.parentT)
			{
				T found = t.go.GetComponent<T>();
				if (found != null)
				{
					return found;
				}
			}
			return default(T);
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type componentType)
		{
			foreach (RequireComponent r in componentType.GetCustomAttributes(typeof(RequireComponent), true))
			{
				if (GetComponent(r.type) == null)
				{
					AddComponent(r.type);
				}
			}
			if (componentType == typeof(RectTransform))
			{
				if (!(tr is RectTransform))
				{
					ReplaceTransform();
				}
				return tr;
			}
			Component c = (Component)Activator.CreateInstance(componentType, true);
			Attach(c);
			if (hier && c is MonoBehaviour mb)
			{
				mb.awoken = true;
				Engine.Call(mb, "Awake");
				if (hier && !mb.destroyed)
				{
					Engine.Call(mb, "OnEnable");
				}
			}
			return c;
		}

		internal void Attach(Component c)
		{
			c.go = this;
			components.Add(c);
			if (c is MonoBehaviour mb)
			{
				Engine.behaviours.Add(mb);
			}
		}

		private void ReplaceTransform()
		{
			Transform old = tr;
			RectTransform rt = new RectTransform();
			rt.go = this;
			rt.CopyFrom(old);
			rt.parentT = old.parentT;
			if (old.parentT != null)
			{
				List<Transform> siblings = old.parentT.children;
				siblings[siblings.IndexOf(old)] = rt;
			}
			rt.children.AddRange(old.children);
			foreach (Transform child in rt.children)
			{
				child.parentT = rt;
			}
			components[0] = tr = rt;
			old.destroyed = true;
		}

		public void SendMessage(string methodName, object value = null)
		{
			bool received = false;
			// Messages also reach components on inactive objects here, unlike Unity, which does
			// not send SendMessage to inactive objects.
			foreach (Component c in components.ToArray())
			{
				if (c is MonoBehaviour mb && !mb.destroyed)
				{
					received |= value == null ? Engine.Call(mb, methodName) : Engine.Call(mb, methodName, value);
				}
			}
			if (!received)
			{
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
			}
		}
	}
}
