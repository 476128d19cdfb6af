// Stand-in for the Unity engine's player loop. The host program (the example, or a test) calls
// Host.Frame() where Unity would run a frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;

namespace UnityEngine
{
	public static class Host
	{
		internal class Timer { public MonoBehaviour owner; public string method; public float due; }

		internal const float frameStep = 1f / 30f;

		/// <summary>Called with the level's name when the game asks the engine to load a level.</summary>
		public static Action<string> onLoadLevel;

		static readonly List<Behaviour> behaviours = new List<Behaviour>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<Timer> invokes = new List<Timer>();
		static readonly Queue<Action> posted = new Queue<Action>();

		internal static void Register(Behaviour b) { behaviours.Add(b); }

		/// <summary>Runs an action at the start of the next frame (deferred platform callbacks).</summary>
		internal static void Post(Action action) { lock (posted) posted.Enqueue(action); }

		/// <summary>Calls a Unity message (public or private, declared on the type or a base) if the behaviour has it.</summary>
		public static object Call(Behaviour target, string message, params object[] args)
		{
			for (Type t = target.GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				MethodInfo m = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly,
					null, Array.ConvertAll(args, a => a.GetType()), null);
				if (m == null) continue;
				object result = m.Invoke(target, args);
				if (result is IEnumerator routine && target is MonoBehaviour mb) mb.StartCoroutine(routine);
				return result;
			}
			return null;
		}

		public static void Frame()
		{
			Time.Advance();
			Action[] due;
			lock (posted) { due = posted.ToArray(); posted.Clear(); }
			foreach (Action a in due) a();
			behaviours.RemoveAll(b => b.destroyed);
			foreach (Behaviour b in behaviours.ToArray())
			{
				if (b.started || !b.isActiveAndEnabled) continue;
				b.started = true;
				Call(b, "Start");
			}
			foreach (Behaviour b in behaviours.ToArray()) if (b.started && b.isActiveAndEnabled) Call(b, "Update");
			foreach (Timer t in invokes.ToArray())
			{
				if (t.due > Time.time) continue;
				invokes.Remove(t);
				if (!t.owner.destroyed) Call(t.owner, t.method);
			}
			foreach (Coroutine c in coroutines.ToArray())
			{
				if (c.owner.destroyed) coroutines.Remove(c);
				else if (!c.finished && c.owner.isActiveAndEnabled && c.Ready()) c.Step();
			}
			coroutines.RemoveAll(c => c.finished);
			foreach (Behaviour b in behaviours.ToArray()) if (b.started && b.isActiveAndEnabled) Call(b, "LateUpdate");
			// Immediate-mode GUI: drawn after the frame (nothing is drawn; see GUI.cs).
			foreach (Behaviour b in behaviours.ToArray()) if (b.started && b.isActiveAndEnabled) Call(b, "OnGUI");
		}

		/// <summary>Runs frames until the condition holds or the real time runs out; true when it held.</summary>
		public static bool RunUntil(Func<bool> done, float seconds)
		{
			DateTime end = DateTime.UtcNow.AddSeconds(seconds);
			while (!done())
			{
				if (DateTime.UtcNow > end) return false;
				Frame();
				Thread.Sleep(1);
			}
			return true;
		}
	}

	public class YieldInstruction { }

	public class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	/// <summary>Resumes the coroutine at the next coroutine pass of Host.Frame, as null does.</summary>
	public sealed class WaitForEndOfFrame : YieldInstruction { }

	public class AsyncOperation : YieldInstruction
	{
		public bool isDone { get; internal set; }
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal readonly MonoBehaviour owner;
		readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		object waitingOn;
		float resumeAt;
		internal bool finished;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine) { this.owner = owner; stack.Push(routine); }

		internal bool Ready()
		{
			switch (waitingOn)
			{
				case WaitForSeconds _: return Time.time >= resumeAt;
				case WWW www: return www.isDone;
				case Coroutine c: return c.finished;
				case AsyncOperation op: return op.isDone;
				default: return true;
			}
		}

		internal void Step()
		{
			while (stack.Count > 0)
			{
				IEnumerator top = stack.Peek();
				if (!top.MoveNext()) { stack.Pop(); continue; }
				waitingOn = top.Current;
				if (waitingOn is IEnumerator nested) { stack.Push(nested); continue; }
				if (waitingOn is WaitForSeconds w) resumeAt = Time.time + w.seconds;
				return;
			}
			finished = true;
		}
	}
}
