// Plain stand-in for Unity's UnityEngine.Events (UnityEvent, UnityAction).
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine.Events
{
	public delegate void UnityAction();
	public delegate void UnityAction<T0>(T0 arg0);

	// A call a scene or prefab holds: a method, by name, on a target object, with an optional fixed argument.
	[Serializable]
	public class PersistentCall
	{
		public Object target;
		public string methodName;
		public object argument;
	}

	[Serializable]
	public abstract class UnityEventBase
	{
		[SerializeField] private List<PersistentCall> m_PersistentCalls = new List<PersistentCall>();
		// Stands in for the inspector wiring (UnityEventTools.AddPersistentListener): the call is kept
		// as target + method name, so a clone of the owner calls the clone's counterpart.
		protected void AddPersistent(Delegate call, object argument)
		{
			Object target = call.Target as Object;
			if ((object)target == null) throw new ArgumentException("a persistent listener needs a UnityEngine.Object target");
			(m_PersistentCalls ??= new List<PersistentCall>()).Add(new PersistentCall { target = target, methodName = call.Method.Name, argument = argument });
		}

		// The persistent calls in order (a destroyed target is skipped).
		protected void InvokeAll()
		{
			if (m_PersistentCalls != null)
			{
				foreach (PersistentCall c in m_PersistentCalls.ToArray())
				{
					if (c.target == null) continue;
					Type[] types = c.argument == null ? Type.EmptyTypes : new[] { c.argument.GetType() };
					MethodInfo m = null;
					for (Type t = c.target.GetType(); m == null && t != null; t = t.BaseType)
						m = t.GetMethod(c.methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, types, null);
					if (m == null) throw new MissingMethodException(c.target.GetType().Name, c.methodName);
					m.Invoke(c.target, BindingFlags.DoNotWrapExceptions, null, c.argument == null ? null : new[] { c.argument }, null);
				}
			}
		}
	}

	[Serializable]
	public class UnityEvent : UnityEventBase
	{
		public void AddPersistentListener(UnityAction call) => AddPersistent(call, null);
		public void AddPersistentListener<T>(UnityAction<T> call, T argument) => AddPersistent(call, argument);
		public void Invoke() => InvokeAll();
	}
}
