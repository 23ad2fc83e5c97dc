// Stand-in for the Unity engine's player loop, driven by the host (the example): it loads a scene that the host
// builds in code, runs its frames and calls the scripts' messages as the engine does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.AI;

namespace UnityEngine
{
	public static class EngineLoop
	{
		/// <summary>Where the engine's own lines go: logs, URLs opened, sounds played, scenes loaded, quit.</summary>
		public static Action<string> Print = Console.WriteLine;
		/// <summary>The scenes that the host builds, by name; LoadScene rebuilds one of them at the frame's end.</summary>
		public static readonly Dictionary<string, Action> scenes = new();
		public static readonly List<GameObject> objects = new();
		internal static string pending;
		static bool loading;
		static readonly List<Timed> timed = new();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new();

		/// <summary>A coroutine, or a delayed Destroy where routine is null, waiting in scaled time.</summary>
		sealed class Timed { public Object target; public IEnumerator routine; public double wait; public string name; }

		/// <summary>Builds the scene afresh, then wakes every active object; statics survive, as in Unity.</summary>
		public static void Load(string scene)
		{
			objects.Clear();
			timed.Clear();
			loading = true;
			scenes[scene]();
			loading = false;
			foreach (var g in objects.ToList())
				Awake(g);
		}

		/// <summary>
		/// One frame: Start where due, Update, the agents' walk and OnAnimatorIK, then the coroutines and delayed
		/// destroys in scaled time, then a scene load that was asked for.
		/// </summary>
		public static void Frame(float seconds = 1 / 60f)
		{
			Time.deltaTime = seconds * Time.timeScale;
			var scripts = Scripts();
			foreach (var m in scripts.Where(m => !m.started)) {
				m.started = true;
				Call(m, "Start");
			}
			foreach (var m in scripts.Where(m => m.enabled && m.gameObject.activeInHierarchy))
				Call(m, "Update");
			foreach (var a in objects.Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<NavMeshAgent>()).Where(a => a.enabled && a.hasPath))
				a.transform.position = Vector3.MoveTowards(a.transform.position, a.destination, 3.5f * Time.deltaTime);
			foreach (var m in Scripts().Where(m => m.GetComponent<Animator>() is { enabled: true }))
				Call(m, "OnAnimatorIK");
			foreach (var t in timed.ToList()) {
				if (t.routine != null && !(t.target is MonoBehaviour m && m && m.gameObject.activeInHierarchy))
					timed.Remove(t);
				else if ((t.wait -= Time.deltaTime) > 0)
					continue;
				else if (t.routine != null)
					Step(t);
				else {
					timed.Remove(t);
					Kill(t.target);
				}
			}
			if (pending != null && scenes.ContainsKey(pending))
				Load(pending);
			pending = null;
		}

		/// <summary>Calls a script's method; what it throws is logged, as Unity's console does, and the loop goes on.</summary>
		public static void Invoke(MonoBehaviour m, MethodInfo method, object[] args)
		{
			try { method.Invoke(m, args); }
			catch (TargetInvocationException e) { Log(e.InnerException, m.GetType().Name + "." + method.Name); }
		}

		internal static void Call(MonoBehaviour m, string name, object arg = null)
		{
			var method = Method(m, name);
			if (method != null)
				Invoke(m, method, method.GetParameters().Length == 0 ? null : new[] { arg });
		}

		/// <summary>Awake once for each script of an object that is active, also a disabled one, and of its children.</summary>
		internal static void Awake(GameObject g)
		{
			if (loading || !g.activeInHierarchy)
				return;
			foreach (var m in g.GetComponents<MonoBehaviour>().Where(m => !m.awoken)) {
				m.awoken = true;
				Call(m, "Awake");
			}
			foreach (var c in g.transform.children.ToList())
				Awake(c.gameObject);
		}

		/// <summary>Finds the script's own IEnumerator method by name and runs it to its first yield at once.</summary>
		internal static void StartCoroutine(MonoBehaviour m, string name)
		{
			var method = Method(m, name);
			if (method == null) {
				Print("Coroutine '" + name + "' couldn't be started!");
				return;
			}
			Later(m, (IEnumerator)method.Invoke(m, null), 0);
			timed[^1].name = name;
			Step(timed[^1]);
		}

		/// <summary>Stops the script's coroutines that were started under that name.</summary>
		internal static void StopCoroutine(MonoBehaviour m, string name) => timed.RemoveAll(t => t.target == m && t.name == name);

		internal static void Later(Object target, IEnumerator routine, double wait) =>
			timed.Add(new Timed { target = target, routine = routine, wait = wait });

		static void Step(Timed t)
		{
			bool more = false;
			try { more = t.routine.MoveNext(); }
			catch (Exception e) { Log(e, t.target.GetType().Name + " coroutine"); }
			if (more)
				t.wait = (t.routine.Current as WaitForSeconds)?.seconds ?? 0;
			else
				timed.Remove(t);
		}

		/// <summary>The script's own method of that name, public or private.</summary>
		static MethodInfo Method(MonoBehaviour m, string name)
		{
			var key = (m.GetType(), name);
			if (!methods.TryGetValue(key, out var method))
				methods[key] = method = m.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			return method;
		}

		static void Log(Exception e, string where) => Print(e.GetType().Name + ": " + e.Message + " (" + where + ")");

		static List<MonoBehaviour> Scripts() =>
			objects.Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<MonoBehaviour>()).Where(m => m.enabled).ToList();

		static void Kill(Object o)
		{
			o.destroyed = true;
			if (o is not GameObject g)
				return;
			objects.Remove(g);
			foreach (var c in g.GetComponents<Component>())
				c.destroyed = true;
			foreach (var c in g.transform.children.ToList())
				Kill(c.gameObject);
			g.transform.parent = null;
		}
	}
}
