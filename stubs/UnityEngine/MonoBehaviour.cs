// Stand-in for UnityEngine.MonoBehaviour and the coroutine types: a coroutine runs to its first yield at
// once, then resumes in the frame loop when what it yielded is over.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public class MonoBehaviour : Behaviour {
		internal bool started;

		public Coroutine StartCoroutine(IEnumerator routine) { return StartCoroutine(routine, null); }
		public Coroutine StartCoroutine(string methodName) {
			var m = EngineHost.FindMethod(GetType(), methodName, -1);
			if (m == null) { Debug.LogError("Coroutine '" + methodName + "' couldn't be started!"); return null; }
			var args = Array.ConvertAll(m.GetParameters(), p => p.HasDefaultValue ? p.DefaultValue : null);
			return StartCoroutine((IEnumerator)m.Invoke(this, args), methodName);
		}
		Coroutine StartCoroutine(IEnumerator routine, string methodName) {
			if (!gameObject.activeInHierarchy) {
				Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
				return null;
			}
			var co = new Coroutine { owner = this, methodName = methodName };
			co.stack.Push(routine);
			EngineHost.coroutines.Add(co);
			co.Advance();
			return co;
		}
		public void StopCoroutine(string methodName) {
			foreach (var co in EngineHost.coroutines) if (co.owner == this && co.methodName == methodName) co.done = true;
		}
		public void StopCoroutine(Coroutine routine) { if (routine != null) routine.done = true; }
		public void StopAllCoroutines() {
			foreach (var co in EngineHost.coroutines) if (ReferenceEquals(co.owner, this)) co.done = true;
		}
		public static void print(object message) { Debug.Log(message); }
	}

	public class YieldInstruction {}
	public sealed class WaitForEndOfFrame : YieldInstruction {}
	public sealed class WaitForSeconds : YieldInstruction {
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
	/// <summary>
	/// Unity's CustomYieldInstruction implements IEnumerator, with MoveNext answering keepWaiting,
	/// but this one does not, so it can't be passed where an IEnumerator is expected;
	/// Coroutine.Ready polls keepWaiting instead.
	/// </summary>
	public abstract class CustomYieldInstruction {
		public abstract bool keepWaiting { get; }
	}
	public sealed class WaitUntil : CustomYieldInstruction {
		readonly Func<bool> predicate;
		public WaitUntil(Func<bool> predicate) { this.predicate = predicate; }
		public override bool keepWaiting { get { return !predicate(); } }
	}

	public sealed class Coroutine : YieldInstruction {
		internal MonoBehaviour owner;
		internal string methodName;
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal object waitingOn;
		internal int waitFrame;
		internal float resumeTime;
		internal bool done;

		internal void Advance() {
			while (!done) {
				var top = stack.Peek();
				bool moved;
				try { moved = top.MoveNext(); }
				catch (Exception e) { done = true; Debug.LogException(e); return; }
				if (!moved) {
					stack.Pop();
					if (stack.Count == 0) done = true;
					continue;
				}
				var current = top.Current;
				var nested = current as IEnumerator;
				if (nested != null) { stack.Push(nested); continue; }
				waitingOn = current;
				waitFrame = EngineHost.frame;
				var seconds = current as WaitForSeconds;
				if (seconds != null) resumeTime = Time.time + seconds.seconds;
				return;
			}
		}

		/// <summary>Whether what the coroutine yielded is over, in the frame's coroutine phase or its end.</summary>
		internal bool Ready(bool endOfFrame) {
			if (waitingOn is WaitForEndOfFrame) return endOfFrame;
			if (endOfFrame || EngineHost.frame <= waitFrame) return false;
			var www = waitingOn as WWW;
			if (www != null) www.WaitDone();
			if (waitingOn is WaitForSeconds) return Time.time >= resumeTime - 0.0001f;
			if (waitingOn is Coroutine) return ((Coroutine)waitingOn).done;
			if (waitingOn is CustomYieldInstruction) return !((CustomYieldInstruction)waitingOn).keepWaiting;
			if (waitingOn is AsyncOperation) return ((AsyncOperation)waitingOn).isDone;
			return true;
		}
	}
}
