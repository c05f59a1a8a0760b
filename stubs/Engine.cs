// Stand-in for what the Unity engine does between frames: the scenes in build order, loading one,
// and each frame's Awake, Start, Update, coroutines, Invokes and LateUpdate.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>One frame is 1/60 s of real time.</summary>
		public const float frame = 1f / 60;
		/// <summary>Every object of the open scene; a prefab is taken out of it.</summary>
		public static readonly List<GameObject> objects = new List<GameObject>();
		public static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
		public static int open = -1;
		public static KeyCode? released;
		public static bool quit;
		static int next = -1;
		static long frameCount;
		static double time;
		static List<Waiting> waiting = new List<Waiting>();

		/// <summary>A coroutine or an Invoke that waits for a scaled time, and at least for the next frame.</summary>
		internal class Waiting
		{
			public MonoBehaviour owner;
			public IEnumerator routine;
			public string invoke;
			public double at;
			public long frame;
		}

		public static void AddScene(string name, Action build) { scenes.Add(new KeyValuePair<string, Action>(name, build)); }

		/// <summary>Asks for a scene; it opens at the end of the frame.</summary>
		public static void Load(int index) { next = index; }

		/// <summary>Drops the open scene with its coroutines and Invokes, builds the next and wakes its scripts.</summary>
		public static void Open(int index)
		{
			objects.Clear();
			waiting.Clear();
			open = index;
			next = -1;
			Console.WriteLine("Scene " + index + ": " + scenes[index].Key);
			scenes[index].Value();
			Awake();
		}

		/// <summary>Plays a frame; input, such as a click, comes after Start and before Update.</summary>
		public static void Frame(Action input = null)
		{
			frameCount++;
			time += Time.deltaTime;
			Awake();
			foreach (var script in Scripts().Where(s => !s.started)) {
				script.started = true;
				Call(script, "Start");
			}
			if (input != null)
				Run(input);
			Send("Update");
			foreach (var due in waiting.Where(w => w.at <= time && w.frame < frameCount).ToList()) {
				waiting.Remove(due);
				if (due.routine != null)
					Resume(due);
				else
					Call(due.owner, due.invoke);
			}
			Send("LateUpdate");
			released = null;
			if (next >= 0)
				Open(next);
		}

		/// <summary>Calls a message on every started script; the scene view asks for OnDrawGizmos before Start too.</summary>
		public static void Send(string message)
		{
			foreach (var script in Scripts().Where(s => s.started || message == "OnDrawGizmos"))
				if (script.enabled && script.gameObject.activeInHierarchy)
					Call(script, message);
		}

		/// <summary>Runs a piece of a script; an exception is printed, as the console would, and play goes on.</summary>
		public static void Run(Action action)
		{
			try {
				action();
			} catch (Exception e) {
				Console.WriteLine((e is TargetInvocationException ? e.InnerException : e).ToString());
			}
		}

		/// <summary>An active copy of a prefab, children and scripts included, in the open scene.</summary>
		public static GameObject Copy(GameObject original, Transform parent)
		{
			var copy = new GameObject(original.name);
			copy.transform.position = original.transform.position;
			copy.transform.rotation = original.transform.rotation;
			copy.transform.parent = parent;
			copy.SetActive(original.activeSelf || parent == null);
			foreach (var component in original.components.Skip(1)) {
				var copied = component.Copy();
				copied.gameObject = copy;
				if (copied is MonoBehaviour script)
					script.awoken = script.started = false;
				copy.components.Add(copied);
			}
			foreach (var child in original.transform.children)
				Copy(child.gameObject, copy.transform);
			return copy;
		}

		internal static void Wait(Waiting w, float seconds)
		{
			w.at = time + seconds;
			w.frame = frameCount;
			waiting.Add(w);
		}

		internal static void Resume(Waiting w)
		{
			Run(() => {
				if (w.routine.MoveNext())
					Wait(w, (w.routine.Current as WaitForSeconds)?.seconds ?? 0);
			});
		}

		static void Awake()
		{
			foreach (var script in Scripts().Where(s => !s.awoken)) {
				script.awoken = true;
				Call(script, "Awake");
			}
		}

		/// <summary>The components of the open scene's active objects.</summary>
		internal static IEnumerable<Component> Components()
		{
			return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components);
		}

		static List<MonoBehaviour> Scripts()
		{
			return Components().OfType<MonoBehaviour>().Where(s => s.enabled).ToList();
		}

		/// <summary>Calls a method by name, private or not, as Unity does.</summary>
		static void Call(MonoBehaviour script, string method)
		{
			for (var type = script.GetType(); type != typeof(MonoBehaviour); type = type.BaseType) {
				var found = type.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				if (found != null) {
					Run(() => found.Invoke(script, null));
					return;
				}
			}
		}
	}
}
