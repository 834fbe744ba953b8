// Stand-in for the Unity engine (not Unity): the player loop. It holds the scene list that the host
// registers and the objects of the loaded scene, and runs frames, messages, coroutines, invokes and
// scene loads as shared/DESIGN.md describes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator steps;
			public string method;
			public float rate;
			public double at;
		}

		// The host's builders in build order; index 0 is the boot scene.
		public static (string name, Action build)[] scenes;
		public static readonly List<GameObject> objects = new List<GameObject>();
		internal static int loaded, pending = -1;
		static readonly List<Routine> routines = new List<Routine>();
		static readonly List<GameObject> doomed = new List<GameObject>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		// Forgets the last run and loads the boot scene.
		public static void Reset((string name, Action build)[] buildOrder)
		{
			scenes = buildOrder;
			objects.Clear();
			routines.Clear();
			doomed.Clear();
			Time.now = 0;
			Time.timeScale = 1;
			Application.ended = false;
			Input.keys.Clear();
			Input.axes.Clear();
			Input.mouse = new bool[3];
			Input.EndFrame();
			Load(0);
		}

		public static void MakePrefab(GameObject prefab)
		{
			foreach (var g in Tree(prefab).ToList())
				objects.Remove(g);
		}

		// Runs one frame and says whether it ended with a scene load.
		public static bool Frame()
		{
			Time.now += Time.deltaTime;
			Wake(Scripts());
			foreach (var script in Scripts())
				if (script.enabled && !script.started)
				{
					script.started = true;
					Send(script, "Start");
				}
			if (Time.timeScale != 0)
			{
				Each("FixedUpdate");
				Physics.Step(Active().ToList());
			}
			Each("Update");
			foreach (var routine in routines.Where(r => r.at <= Time.now).ToList())
				if (routine.owner.destroyed)
					routines.Remove(routine);
				else
					Resume(routine);
			foreach (var g in doomed)
				Kill(g);
			doomed.Clear();
			Input.EndFrame();
			if (pending < 0)
				return false;
			Load(pending);
			return true;
		}

		internal static void Request(int index, object level)
		{
			if (index >= 0 && index < scenes.Length)
				pending = index;
			else
				Console.WriteLine("Error: scene '" + level + "' couldn't be loaded because it is not in the build");
		}

		// All but the DontDestroyOnLoad objects leave, then the builder runs; Awake follows once it is done.
		static void Load(int index)
		{
			pending = -1;
			foreach (var g in objects.Where(g => g.transform.parent == null && !g.keep).ToList())
				Kill(g);
			loaded = index;
			Console.WriteLine("Loaded scene " + scenes[index].name);
			scenes[index].build();
			Wake(Scripts());
		}

		internal static IEnumerable<GameObject> Active() => objects.Where(g => g.activeInHierarchy);
		static List<MonoBehaviour> Scripts() => Active().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();

		internal static IEnumerable<GameObject> Tree(GameObject root)
		{
			yield return root;
			foreach (Transform child in root.transform)
				foreach (var g in Tree(child.gameObject))
					yield return g;
		}

		static void Each(string message)
		{
			foreach (var script in Scripts())
				if (script.enabled && script.started)
					Send(script, message);
		}

		static void Wake(IEnumerable<MonoBehaviour> scripts)
		{
			foreach (var script in scripts.ToList())
				if (!script.awoken)
				{
					script.awoken = true;
					Send(script, "Awake");
				}
		}

		// Finds the message by name, public or not; one that returns IEnumerator runs as a coroutine.
		// An exception is printed and the frame goes on.
		internal static void Send(MonoBehaviour script, string message, object value = null)
		{
			var key = (script.GetType(), message);
			if (!methods.TryGetValue(key, out var method))
				methods[key] = method = script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null)
				return;
			try
			{
				var result = method.Invoke(script, method.GetParameters().Length == 0 ? null : new[] { value });
				if (result is IEnumerator steps)
					StartRoutine(script, steps, null, 0, 0);
			}
			catch (TargetInvocationException e)
			{
				Report(e.InnerException);
			}
		}

		static void Report(Exception e)
		{
			Console.WriteLine("Error: " + e.GetType().Name + ": " + e.Message);
		}

		internal static void StartRoutine(MonoBehaviour owner, IEnumerator steps, string method, float time, float rate)
		{
			var routine = new Routine { owner = owner, steps = steps, method = method, rate = rate, at = Time.now + time };
			if (steps == null)
				routines.Add(routine);
			else
				Resume(routine);
		}

		// A coroutine waits for its WaitForSeconds in game time; an invoke comes back every rate seconds.
		static void Resume(Routine routine)
		{
			routines.Remove(routine);
			if (routine.method != null)
			{
				Send(routine.owner, routine.method);
				routine.at += routine.rate;
				routines.Add(routine);
				return;
			}
			try
			{
				if (!routine.steps.MoveNext())
					return;
			}
			catch (Exception e)
			{
				Report(e);
				return;
			}
			routine.at = Time.now + ((routine.steps.Current as WaitForSeconds)?.seconds ?? 0);
			routines.Add(routine);
		}

		internal static void Destroy(GameObject g)
		{
			doomed.Add(g);
		}

		static void Kill(GameObject root)
		{
			foreach (var g in Tree(root).ToList())
			{
				g.destroyed = true;
				g.components.ForEach(c => c.destroyed = true);
				objects.Remove(g);
			}
			root.transform.parent = null;
		}

		// The copy takes the original's children and components; fields that point inside the copied
		// tree are pointed at the copies. Its Awake runs at once.
		internal static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
		{
			var map = new Dictionary<Object, Object>();
			var copy = Copy(original, null, map);
			copy.name = original.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (var component in map.Values.OfType<Component>())
				for (var type = component.GetType(); type != typeof(Object); type = type.BaseType)
					foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						var value = field.GetValue(component);
						if (value is Object target && map.TryGetValue(target, out var mapped))
							field.SetValue(component, mapped);
						else if (value is Object[] array)
						{
							var copied = (Object[]) array.Clone();
							for (int i = 0; i < copied.Length; i++)
								if (copied[i] != null && map.TryGetValue(copied[i], out mapped))
									copied[i] = mapped;
							field.SetValue(component, copied);
						}
					}
			Wake(Tree(copy).Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()));
			return copy;
		}

		static GameObject Copy(GameObject original, Transform parent, Dictionary<Object, Object> map)
		{
			var copy = new GameObject(original.name) { tag = original.tag, self = original.self };
			map[original] = copy;
			map[original.transform] = copy.transform;
			copy.transform.parent = parent;
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.localRotation = original.transform.localRotation;
			foreach (var component in original.components.Where(c => c != original.transform))
			{
				var made = (Component) component.Copy();
				made.gameObject = copy;
				copy.components.Add(made);
				map[component] = made;
			}
			foreach (Transform child in original.transform)
				Copy(child.gameObject, copy.transform, map);
			return copy;
		}
	}
}
