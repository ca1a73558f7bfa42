// Stand-in for the Unity engine: the player loop that a host drives one frame at a time, and the
// engine's static services (time, input, screen, application, prefs, random, resources).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
	public static class Engine
	{
		internal sealed class Routine
		{
			public Component owner;
			public IEnumerator steps;
			public bool invoke;
			public double at;
			public int frame;
		}

		internal static readonly List<GameObject> roots = new List<GameObject>();
		internal static readonly List<GameObject> destroyed = new List<GameObject>();
		internal static readonly List<Routine> routines = new List<Routine>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		internal static string pendingLevel;
		internal static double time, realTime;
		static int frameCount;

		// A scene is built by the host under the name that the scripts load.
		public static void Register(string scene, Action build)
		{
			scenes[scene] = build;
		}

		// Takes an object out of the scene, as a prefab that the scripts instantiate.
		public static GameObject Prefab(GameObject g)
		{
			roots.Remove(g);
			return g;
		}

		// Every active object of the scene, depth first.
		public static IEnumerable<GameObject> Objects()
		{
			return roots.ToList().SelectMany(Tree).Where(g => g.activeInHierarchy);
		}

		public static void Reset()
		{
			roots.Clear();
			destroyed.Clear();
			routines.Clear();
			scenes.Clear();
			pendingLevel = Application.loadedLevelName = null;
			Time.timeScale = 1;
			PlayerPrefs.values = null;
		}

		// Every object not kept by DontDestroyOnLoad goes, then the scene is built.
		public static void Load(string scene)
		{
			pendingLevel = null;
			if (!scenes.TryGetValue(scene, out var build))
			{
				Console.Error.WriteLine("no scene " + scene);
				return;
			}
			foreach (var g in roots.Where(g => !g.kept).ToList())
				Remove(g);
			Application.loadedLevelName = scene;
			build();
		}

		public static void Press(float x, float y)
		{
			Input.mousePosition = new Vector3(x, y, 0);
			Input.down = true;
		}

		public static void Release()
		{
			Input.up = true;
		}

		// One frame of 1/60 s; true when a scene was loaded at its end.
		public static bool Step()
		{
			frameCount++;
			Time.deltaTime = Time.timeScale / 60f;
			time += Time.deltaTime;
			realTime += 1 / 60.0;
			List<Component> live;
			// What a Start makes starts in the same frame.
			while ((live = Objects().SelectMany(g => g.components).ToList()).Any(c => !c.started || !c.enabledCalled))
			{
				foreach (var c in live.Where(c => !c.enabledCalled && c.gameObject.activeInHierarchy))
				{
					c.enabledCalled = true;
					c.Enabled();
				}
				foreach (var c in live.Where(c => !c.started && c.gameObject.activeInHierarchy))
				{
					c.started = true;
					Call(c, "Start");
				}
			}
			if (Input.down)
			{
				var p = Camera.main.ScreenToWorldPoint(Input.mousePosition);
				var hit = live.LastOrDefault(c => Method(c.GetType(), "OnMouseDown") != null && Over(c.transform, p));
				if (hit != null)
					Call(hit, "OnMouseDown");
			}
			foreach (var c in live.Where(c => c.gameObject.activeInHierarchy && !(c is Behaviour b && !b.enabled)))
				Call(c, "Update");
			foreach (var r in routines.ToList())
				if (r.owner.gameObject.destroyed)
					routines.Remove(r);
				else if (frameCount >= r.frame && time >= r.at - 1e-6 && routines.Contains(r) && !Advance(r))
					routines.Remove(r);
			foreach (var g in destroyed.ToList())
				Remove(g);
			destroyed.Clear();
			Input.down = Input.up = false;
			if (pendingLevel == null)
				return false;
			Load(pendingLevel);
			return true;
		}

		// The stand-in for a collider: the point lies within half the object's scale of its position.
		static bool Over(Transform t, Vector3 p)
		{
			return Math.Abs(p.x - t.position.x) <= t.localScale.x / 2 && Math.Abs(p.y - t.position.y) <= t.localScale.y / 2;
		}

		static void Remove(GameObject g)
		{
			if (g.transform.parent != null) g.transform.parent.children.Remove(g.transform);
			else roots.Remove(g);
			foreach (var t in Tree(g))
				t.destroyed = true;
		}

		internal static IEnumerable<GameObject> Tree(GameObject g)
		{
			return new[] { g }.Concat(g.transform.children.ToList().SelectMany(c => Tree(c.gameObject)));
		}

		internal static MethodInfo Method(Type type, string name)
		{
			if (!methods.TryGetValue((type, name), out var m))
				methods[(type, name)] = m = type.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			return m;
		}

		// As in Unity, an exception in one script is reported and the frame goes on.
		internal static void Call(Component c, string name)
		{
			try
			{
				Method(c.GetType(), name)?.Invoke(c, null);
			}
			catch (TargetInvocationException e)
			{
				Console.Error.WriteLine("error in " + c.GetType().Name + "." + name + ": " + e.InnerException);
			}
		}

		// A coroutine runs at once up to its first yield.
		internal static void Start(Component owner, IEnumerator steps, bool invoke)
		{
			var r = new Routine { owner = owner, steps = steps, invoke = invoke };
			if (Advance(r))
				routines.Add(r);
		}

		static bool Advance(Routine r)
		{
			try
			{
				if (!r.steps.MoveNext())
					return false;
			}
			catch (Exception e)
			{
				Console.Error.WriteLine("error in " + r.owner.GetType().Name + ": " + e);
				return false;
			}
			r.frame = frameCount + 1;
			r.at = time + ((r.steps.Current as WaitForSeconds)?.seconds ?? 0);
			return true;
		}

		// Copies the object with its children and components, pointing references that lead inside
		// the original at the matching parts of the copy.
		internal static GameObject Clone(GameObject original)
		{
			var map = new Dictionary<object, object>();
			var copy = Copy(original, null, map);
			foreach (var pair in map.Where(p => p.Key is Component && !(p.Key is Transform)))
				for (var t = pair.Key.GetType(); t != typeof(Component); t = t.BaseType)
					foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (f.IsPublic || f.IsDefined(typeof(SerializeField)) || t.Assembly == typeof(Engine).Assembly)
							f.SetValue(pair.Value, Remap(f.GetValue(pair.Key), map));
			copy.name = original.name + "(Clone)";
			return copy;
		}

		static GameObject Copy(GameObject g, Transform parent, Dictionary<object, object> map)
		{
			var copy = new GameObject(g.name);
			copy.SetActive(g.activeSelf);
			copy.transform.position = g.transform.position;
			copy.transform.localScale = g.transform.localScale;
			map[g] = copy;
			map[g.transform] = copy.transform;
			foreach (var c in g.components.Where(c => !(c is Transform)))
				map[c] = copy.AddComponent(c.GetType());
			if (parent != null)
				copy.transform.parent = parent;
			foreach (var child in g.transform.children)
				Copy(child.gameObject, copy.transform, map);
			return copy;
		}

		static object Remap(object value, Dictionary<object, object> map)
		{
			if (value is Array array)
			{
				var copy = (Array)array.Clone();
				for (int i = 0; i < copy.Length; i++)
					copy.SetValue(Remap(copy.GetValue(i), map), i);
				return copy;
			}
			return value is Object && map.TryGetValue(value, out var mapped) ? mapped : value;
		}
	}

	public static class Time
	{
		public static float deltaTime;
		public static float timeScale = 1;
	}

	public static class Input
	{
		internal static bool down, up;
		public static Vector3 mousePosition;

		public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && up; }
	}

	public static class Screen
	{
		public static int width = 720;
		public static int height = 1280;
	}

	public class Camera : Behaviour
	{
		public static Camera main = new Camera();

		// Plain: a screen point is the world point.
		public Vector3 ScreenToWorldPoint(Vector3 position) { return position; }
	}

	public static class Application
	{
		public static string persistentDataPath;
		public static string loadedLevelName { get; internal set; }

		// The scene is loaded at the end of the frame.
		public static void LoadLevel(string name) { Engine.pendingLevel = name; }

		public static void OpenURL(string url) { Console.WriteLine("url " + url); }
	}

	// Kept in a file in persistentDataPath, a line a key.
	public static class PlayerPrefs
	{
		internal static Dictionary<string, string> values;

		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

		static Dictionary<string, string> Values
		{
			get
			{
				return values ??= File.Exists(FilePath)
					? File.ReadAllLines(FilePath).Select(l => l.Split('\t')).ToDictionary(p => p[0], p => p[1])
					: new Dictionary<string, string>();
			}
		}

		public static string GetString(string key) { return Values.TryGetValue(key, out var v) ? v : ""; }
		public static void SetString(string key, string value) { Values[key] = value; }
		public static void Save() { File.WriteAllLines(FilePath, Values.Select(p => p.Key + "\t" + p.Value)); }
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();

		// The upper bound is left out; equal bounds give that bound.
		public static int Range(int min, int max) { return random.Next(min, max); }
	}

	public static class Resources
	{
		// <path>.wav under the game's Resources folder, its length read from the WAV header.
		public static T Load<T>(string path) where T : Object
		{
			var file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".wav");
			if (!File.Exists(file))
				return null;
			var bytes = File.ReadAllBytes(file);
			int at = 12;
			while (Encoding.ASCII.GetString(bytes, at, 4) != "data")
				at += 8 + BitConverter.ToInt32(bytes, at + 4);
			var length = BitConverter.ToInt32(bytes, at + 4) / (float)BitConverter.ToInt32(bytes, 28);
			return new AudioClip { name = Path.GetFileName(path), length = length } as T;
		}
	}
}
