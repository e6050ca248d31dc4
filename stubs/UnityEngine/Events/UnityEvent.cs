// Stand-in for the Unity engine's UnityAction and UnityEvent, written from this project's calls.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public class UnityEvent
	{
		private readonly List<UnityAction> calls = new List<UnityAction>();
		private readonly List<UnityEngine.Object> targets = new List<UnityEngine.Object>();
		private readonly List<MethodInfo> methods = new List<MethodInfo>();
		private readonly List<object> arguments = new List<object>();

		public void AddPersistentListener(UnityEngine.Object target, string methodName, object argument = null)
		{
			foreach (MethodInfo method in target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public))
			{
				ParameterInfo[] parameters = method.GetParameters();
				if (method.Name == methodName && (argument == null ? parameters.Length == 0 : parameters.Length == 1 && parameters[0].ParameterType.IsInstanceOfType(argument)))
				{
					targets.Add(target);
					methods.Add(method);
					arguments.Add(argument);
					return;
				}
			}
			throw new ArgumentException("No public method " + methodName + " on " + target.GetType().Name + " takes " + (argument == null ? "no argument" : argument.GetType().Name));
		}

		public int GetPersistentEventCount()
		{
			return targets.Count;
		}

		public UnityEngine.Object GetPersistentTarget(int index)
		{
			return targets[index];
		}

		public string GetPersistentMethodName(int index)
		{
			return methods[index].Name;
		}

		public void AddListener(UnityAction call)
		{
			calls.Add(call);
		}

		public void Invoke()
		{
			for (int i = 0; i < targets.Count; i++)
			{
				if (targets[i] == null)
				{
					continue;
				}
				try
				{
					methods[i].Invoke(targets[i], arguments[i] == null ? null : new object[] { arguments[i] });
				}
				catch (TargetInvocationException e)
				{
					ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				}
			}
			foreach (UnityAction call in calls.ToArray())
			{
				call();
			}
		}
	}
}
