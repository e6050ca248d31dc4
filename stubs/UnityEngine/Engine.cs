// Stand-in for the Unity engine's player loop (lifecycle calls, activation, Instantiate copies, coroutines, destroys) and the host's EngineHost API.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	internal static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<Object> pendingDestroy = new List<Object>();
		private static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

		internal static bool Call(MonoBehaviour mb, string name, params object[] args)
		{
			MethodInfo m = FindMethod(mb.GetType(), name, args.Length);
			if (m == null)
			{
				return false;
			}
			ParameterInfo[] ps = m.GetParameters();
			object[] values = new object[ps.Length];
			for (int i = 0; i < ps.Length; i++)
			{
				values[i] = i < args.Length ? args[i] : ps[i].DefaultValue;
			}
			try
			{
				if (m.Invoke(mb, values) is IEnumerator routine)
				{
					mb.StartCoroutine(routine);
				}
			}
			catch (Exception e)
			{
				Report(e is TargetInvocationException t ? t.InnerException : e);
			}
			return true;
		}

		private static MethodInfo FindMethod(Type type, string name, int argCount)
		{
			(Type, string, int) key = (type, name, argCount);
			if (methods.TryGetValue(key, out MethodInfo found))
			{
				return found;
			}
			for (Type t = type; found == null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					ParameterInfo[] ps = m.GetParameters();
					if (m.Name == name && !m.IsGenericMethod && Array.TrueForAll(ps, p => p.Position < argCount || p.IsOptional) && (found == null || ps.Length == argCount))
					{
						found = m;
					}
				}
			}
			return methods[key] = found;
		}

		internal static void Report(Exception e)
		{
			Console.WriteLine(e);
		}

		internal static bool Live(MonoBehaviour mb)
		{
			return !mb.destroyed && mb.go.hier;
		}

		internal static void Refresh(GameObject go)
		{
			bool now = go.self && (go.tr.parentT == null || go.tr.parentT.go.hier);
			if (now == go.hier || go.destroyed)
			{
				return;
			}
			go.hier = now;
			foreach (Component c in go.components.ToArray())
			{
				if (go.hier != now)
				{
					return;
				}
				if (!(c is MonoBehaviour mb) || mb.destroyed)
				{
					continue;
				}
				if (now)
				{
					if (!mb.awoken)
					{
						mb.awoken = true;
						Call(mb, "Awake");
					}
					if (go.hier && !mb.destroyed)
					{
						Call(mb, "OnEnable");
					}
				}
				else
				{
					StopCoroutines(mb);
					if (mb.awoken)
					{
						Call(mb, "OnDisable");
					}
				}
			}
			foreach (Transform child in go.tr.children.ToArray())
			{
				Refresh(child.go);
			}
		}

		private static void StopCoroutines(MonoBehaviour mb)
		{
			foreach (Coroutine c in coroutines)
			{
				if (c.owner == mb)
				{
					c.done = true;
				}
			}
		}

		/// <summary>
		/// No OnDestroy message is sent here, unlike Unity, which calls OnDestroy on destroyed
		/// behaviours that had been awoken; destroying a Transform is also silently ignored here,
		/// where Unity logs an error instead.
		/// </summary>
		internal static void DestroyNow(Object obj)
		{
			if (obj == null)
			{
				return;
			}
			if (obj is GameObject go)
			{
				go.self = false;
				Refresh(go);
				DestroyTree(go);
				if (go.tr.parentT != null)
				{
					go.tr.parentT.children.Remove(go.tr);
				}
			}
			else if (obj is Component c && !(c is Transform))
			{
				if (c is MonoBehaviour mb)
				{
					StopCoroutines(mb);
					if (mb.awoken && mb.go.hier)
					{
						Call(mb, "OnDisable");
					}
				}
				c.go.components.Remove(c);
				c.destroyed = true;
			}
			else if (!(obj is Component))
			{
				obj.destroyed = true;
			}
		}

		private static void DestroyTree(GameObject go)
		{
			foreach (Transform child in go.tr.children.ToArray())
			{
				DestroyTree(child.go);
			}
			foreach (Component c in go.components)
			{
				c.destroyed = true;
			}
			go.destroyed = true;
		}

		internal static IEnumerable<Object> AllObjects(bool activeOnly)
		{
			foreach (GameObject g in objects.ToArray())
			{
				if (g.destroyed || (activeOnly && !g.hier))
				{
					continue;
				}
				yield return g;
				foreach (Component c in g.components.ToArray())
				{
					yield return c;
				}
			}
		}

		internal static Object Clone(Object original, Transform parent, bool placed, Vector3 position, Quaternion rotation)
		{
			GameObject source = original as GameObject ?? (original as Component)?.gameObject;
			if (source == null)
			{
				// Objects that are neither GameObjects nor components are copied shallowly with
				// MemberwiseClone, so their lists and other reference fields stay shared, unlike
				// Unity, which copies their serialized data.
				Object copy = original.Copy();
				copy.name = original.name + "(Clone)";
				return copy;
			}
			Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			GameObject root = CloneTree(source, null, map);
			root.name = source.name + "(Clone)";
			foreach (KeyValuePair<object, object> pair in new List<KeyValuePair<object, object>>(map))
			{
				if (pair.Key is Component && !(pair.Key is Transform))
				{
					CopyFields(pair.Key, pair.Value, pair.Key.GetType(), map);
				}
			}
			if ((object)parent != null)
			{
				root.tr.parentT = parent.go.tr;
				root.tr.parentT.children.Add(root.tr);
			}
			if (placed)
			{
				root.tr.position = position;
				root.tr.rotation = rotation;
			}
			root.self = source.self;
			Refresh(root);
			return (Object)map[original];
		}

		private static GameObject CloneTree(GameObject source, Transform parent, Dictionary<object, object> map)
		{
			GameObject g = new GameObject(source.name, source.tr is RectTransform);
			g.layer = source.layer;
			g.self = source.self;
			g.tr.CopyFrom(source.tr);
			if (parent != null)
			{
				g.tr.parentT = parent;
				parent.children.Add(g.tr);
			}
			map[source] = g;
			map[source.tr] = g.tr;
			foreach (Component c in source.components)
			{
				if (c is Transform)
				{
					continue;
				}
				Component copy = (Component)Activator.CreateInstance(c.GetType(), true);
				g.Attach(copy);
				map[c] = copy;
			}
			foreach (Transform child in source.tr.children)
			{
				CloneTree(child.go, g.tr, map);
			}
			return g;
		}

		private static void CopyFields(object source, object target, Type type, Dictionary<object, object> map)
		{
			for (Type t = type; t != typeof(object) && t != typeof(Object) && t != typeof(Component) && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					// Every field not marked NonSerialized is copied, private ones included,
					// unlike Unity's Instantiate, which copies only serialized fields (public ones
					// or those marked SerializeField).
					if (!f.IsDefined(typeof(NonSerializedAttribute), false) && !typeof(Delegate).IsAssignableFrom(f.FieldType))
					{
						f.SetValue(target, CopyValue(f.GetValue(source), map));
					}
				}
			}
		}

		private static object CopyValue(object value, Dictionary<object, object> map)
		{
			if (value == null || value is string || value is Delegate || value.GetType().IsValueType)
			{
				return value;
			}
			if (map.TryGetValue(value, out object mapped) || value is Object)
			{
				return mapped ?? value;
			}
			Type t = value.GetType();
			if (value is Array array)
			{
				Array copy = Array.CreateInstance(t.GetElementType(), array.Length);
				map[value] = copy;
				for (int i = 0; i < array.Length; i++)
				{
					copy.SetValue(CopyValue(array.GetValue(i), map), i);
				}
				return copy;
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList copy = (IList)Activator.CreateInstance(t);
				map[value] = copy;
				foreach (object item in (IList)value)
				{
					if (!(item is Delegate))
					{
						copy.Add(CopyValue(item, map));
					}
				}
				return copy;
			}
			if ((t.IsDefined(typeof(SerializableAttribute), false) && t.Assembly != typeof(object).Assembly) || t.Assembly == typeof(Object).Assembly)
			{
				object copy = RuntimeHelpers.GetUninitializedObject(t);
				map[value] = copy;
				CopyFields(value, copy, t, map);
				return copy;
			}
			// Any other reference value, such as a Dictionary, ends up shared by the original and
			// the clone, whereas Unity does not copy fields of types it cannot serialize.
			return value;
		}

		internal static void Step(Coroutine c)
		{
			while (!c.done)
			{
				IEnumerator e = c.stack.Peek();
				bool more;
				try
				{
					more = e.MoveNext();
				}
				catch (Exception ex)
				{
					Report(ex);
					c.done = true;
					return;
				}
				if (!more)
				{
					c.stack.Pop();
					c.done = c.stack.Count == 0;
					continue;
				}
				object y = e.Current;
				if (y is IEnumerator nested)
				{
					c.stack.Push(nested);
					continue;
				}
				c.wait = y;
				c.until = y is WaitForSeconds s ? Time.timeD + s.seconds : y is WaitForSecondsRealtime r ? Time.realD + r.seconds : 0;
				return;
			}
		}

		private static bool Ready(Coroutine c)
		{
			if (c.wait is WaitForSeconds)
			{
				return Time.timeD >= c.until - 1e-6;
			}
			if (c.wait is WaitForSecondsRealtime)
			{
				return Time.realD >= c.until - 1e-6;
			}
			return !(c.wait is Coroutine other) || other.done;
		}

		private static void Each(string method)
		{
			foreach (MonoBehaviour mb in behaviours.ToArray())
			{
				if (mb.started && Live(mb))
				{
					Call(mb, method);
				}
			}
		}

		internal static void RunFrame()
		{
			Time.Advance(EngineHost.deltaTime);
			Input.Advance();
			foreach (MonoBehaviour mb in behaviours.ToArray())
			{
				if (!mb.started && Live(mb))
				{
					mb.started = true;
					Call(mb, "Start");
				}
			}
			// FixedUpdate runs exactly once per frame here, whereas Unity runs it on its fixed
			// timestep, zero or more times per frame.
			Each("FixedUpdate");
			// Non-kinematic bodies only move by velocity times deltaTime, with no gravity, drag or
			// collisions, unlike Unity's physics.
			foreach (Rigidbody body in Object.FindObjectsOfType<Rigidbody>())
			{
				if (!body.isKinematic)
				{
					body.transform.position += body.velocity * Time.deltaTime;
				}
			}
			Each("Update");
			foreach (Coroutine c in coroutines.ToArray())
			{
				if (c.done || c.frame == Time.frameCount)
				{
					continue;
				}
				if (c.owner == null || !c.owner.go.hier)
				{
					c.done = true;
				}
				else if (Ready(c))
				{
					Step(c);
				}
			}
			Each("LateUpdate");
			if (SceneManager.pending != null)
			{
				SceneManager.LoadPending();
			}
			while (pendingDestroy.Count > 0)
			{
				Object[] batch = pendingDestroy.ToArray();
				pendingDestroy.Clear();
				foreach (Object o in batch)
				{
					DestroyNow(o);
				}
			}
			coroutines.RemoveAll(c => c.done);
			behaviours.RemoveAll(b => b.destroyed);
			objects.RemoveAll(g => g.destroyed);
		}

		internal static void Clear()
		{
			foreach (Object o in AllObjects(false))
			{
				o.destroyed = true;
			}
			objects.Clear();
			behaviours.Clear();
			coroutines.Clear();
			pendingDestroy.Clear();
		}
	}

	public static class EngineHost
	{
		public static float deltaTime = 1f / 60f;

		public static void Frame()
		{
			Engine.RunFrame();
		}

		public static void Run(float seconds)
		{
			for (int i = (int)Math.Ceiling(seconds / deltaTime - 1e-3); i > 0; i--)
			{
				Engine.RunFrame();
			}
		}

		public static void PressKey(KeyCode k)
		{
			Input.nextKeys.Add(k);
		}

		public static void SetTouch(bool down)
		{
			Input.nextTouch = down;
		}

		public static void Pause(bool paused)
		{
			foreach (MonoBehaviour mb in Engine.behaviours.ToArray())
			{
				if (Engine.Live(mb))
				{
					Engine.Call(mb, "OnApplicationPause", paused);
				}
			}
		}

		public static void Contact(GameObject a, GameObject b)
		{
			if (!a.activeInHierarchy || !b.activeInHierarchy)
			{
				return;
			}
			Touch(a, b);
			Touch(b, a);
		}

		private static void Touch(GameObject self, GameObject other)
		{
			Collider collider = other.GetComponentInParent<Collider>() ?? other.AddComponent<Collider>();
			foreach (Component c in self.components.ToArray())
			{
				if (c is MonoBehaviour mb && !mb.destroyed)
				{
					Engine.Call(mb, "OnTriggerEnter", collider);
				}
			}
		}

		public static void Reset()
		{
			Engine.Clear();
			SceneManager.Clear();
			Time.Clear();
			Input.Clear();
			PlayerPrefs.Clear();
			Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
			AudioListener.volume = 1f;
		}
	}
}
