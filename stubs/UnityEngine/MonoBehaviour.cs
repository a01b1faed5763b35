// Plain stand-in for Unity's UnityEngine.MonoBehaviour (messages by name, coroutines, Invoke) and the yield instructions.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Coroutines and Invoke calls are queued as records in Engine's lists, and stopping or
	/// cancelling only marks a coroutine done or drops matching invocations; a coroutine resumes
	/// once Ready holds, meaning its frame and time have arrived and any awaited operation or
	/// coroutine has finished.
	/// </summary>
	public class YieldInstruction { }
	public sealed class WaitForSeconds : YieldInstruction { internal readonly float seconds; public WaitForSeconds(float seconds) { this.seconds = seconds; } }
	public sealed class WaitForEndOfFrame : YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal string method;
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal bool done, endOfFrame;
		internal int readyFrame;
		internal double until;
		internal AsyncOperation op;
		internal Coroutine waitFor;
		internal bool Ready => Time.frameCount >= readyFrame && Engine.now + 1e-6 >= until && (op == null || op.isDone) && (waitFor == null || waitFor.done);
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool engAwoken, engEnabled, engStarted, engFilled;

		internal object EngCall(string message) => Engine.Call(this, message);
		internal void EngWake()
		{
			if (!engAwoken) { engAwoken = true; EngCall("Awake"); }
			if (enabled && !engEnabled && isActiveAndEnabled && !destroyed) { engEnabled = true; EngCall("OnEnable"); }
		}
		internal void EngSleep() { if (engEnabled) { engEnabled = false; EngCall("OnDisable"); } }

		public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine, null);
		public Coroutine StartCoroutine(string methodName)
		{
			var m = Engine.FindMethod(GetType(), methodName, 0) ?? Engine.FindMethod(GetType(), methodName, 1);
			if (m == null) { Engine.Report("Coroutine '" + methodName + "' couldn't be started!"); return null; }
			var args = m.GetParameters().Length == 0 ? null : new object[1];
			return Engine.StartCoroutine(this, (IEnumerator)m.Invoke(this, args), methodName);
		}
		public void StopCoroutine(Coroutine routine) { if (routine != null && routine.owner == this) routine.done = true; }
		public void StopCoroutine(string methodName) { foreach (var c in Engine.coroutines) if (c.owner == this && c.method == methodName) c.done = true; }
		public void StopAllCoroutines() { foreach (var c in Engine.coroutines) if (c.owner == this) c.done = true; }

		public void Invoke(string methodName, float time) => Engine.invokes.Add(new Engine.Invocation { owner = this, method = methodName, due = Engine.now + time, rate = -1 });
		public void InvokeRepeating(string methodName, float time, float repeatRate) =>
			Engine.invokes.Add(new Engine.Invocation { owner = this, method = methodName, due = Engine.now + time, rate = repeatRate });
		public void CancelInvoke() => Engine.Cancel(i => i.owner == this);
		public void CancelInvoke(string methodName) => Engine.Cancel(i => i.owner == this && i.method == methodName);
	}
}
