// Stand-in for the game engine's frame loop, scenes, messages, input, time and saved
// preferences (the engine is not here). The host registers scene builders and runs frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public static class Loop
	{
		public const float step = 0.02f;
		public static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
		public static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<(GameObject obj, float at)> destroys = new List<(GameObject, float)>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		internal static int frame;
		static bool building;
		internal static string pending;
		public static bool quit;
		public static string scene;

		internal static MethodInfo Method(Type type, string name)
		{
			if (!methods.TryGetValue((type, name), out var m))
				methods[(type, name)] = m = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).FirstOrDefault(i => i.Name == name);
			return m;
		}

		/// <summary>Calls the script's method of that name, if it has one; a returned IEnumerator runs as a coroutine.</summary>
		internal static void Send(MonoBehaviour script, string name, object arg = null)
		{
			var m = Method(script.GetType(), name);
			if (m == null)
				return;
			object result;
			try {
				result = m.Invoke(script, m.GetParameters().Length == 0 ? null : new[] { arg });
			} catch (TargetInvocationException e) {
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				throw;
			}
			if (result is IEnumerator routine)
				script.StartCoroutine(routine);
		}

		/// <summary>Sends Awake once to each script under the object that is now active.</summary>
		internal static void Wake(GameObject g)
		{
			if (building || !g.activeInHierarchy)
				return;
			foreach (var s in g.components.OfType<MonoBehaviour>().Where(s => !s.awoken).ToArray()) {
				s.awoken = true;
				Send(s, "Awake");
			}
			foreach (var child in g.transform.children.ToArray())
				Wake(child.gameObject);
		}

		internal static void Advance(Coroutine c)
		{
			if (c.routine.MoveNext() && c.owner && c.owner.gameObject.activeInHierarchy) {
				c.wait = c.routine.Current;
				if (c.wait is WaitForSeconds w)
					c.until = Time.time + w.seconds;
				if (!coroutines.Contains(c))
					coroutines.Add(c);
			} else
				coroutines.Remove(c);
		}

		static void Resume(Func<Coroutine, bool> due)
		{
			foreach (var c in coroutines.ToArray())
				if (coroutines.Contains(c) && due(c))
					Advance(c);
		}

		static IEnumerable<MonoBehaviour> Scripts() =>
			objects.ToArray().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>().ToArray());

		internal static void Broadcast(string name)
		{
			foreach (var s in Scripts().Where(s => s.enabled && s.started))
				Send(s, name);
		}

		/// <summary>Ends the current scene and builds the named one.</summary>
		public static void Load(string name)
		{
			foreach (var g in objects)
				g.destroyed = true;
			objects.Clear();
			coroutines.Clear();
			destroys.Clear();
			pending = null;
			scene = name;
			building = true;
			builders[name]();
			building = false;
			foreach (var g in objects.Where(g => g.transform.parent == null).ToArray())
				Wake(g);
			Console.WriteLine("scene " + name);
		}

		/// <summary>One frame: one fixed step of 0.02 s.</summary>
		public static void Step()
		{
			foreach (var s in Scripts().Where(s => s.awoken && !s.started && s.enabled).ToArray()) {
				s.started = true;
				Send(s, "Start");
			}
			// FixedUpdate runs exactly once per frame here, unlike Unity, which runs it zero or
			// more times per frame to keep a fixed rate.
			Broadcast("FixedUpdate");
			Physics2D.Step();
			Resume(c => c.wait is WaitForFixedUpdate);
			Broadcast("Update");
			Resume(c => c.wait == null || c.wait is WaitForSeconds && Time.time >= c.until);
			Broadcast("LateUpdate");
			Broadcast("OnGUI");
			Resume(c => c.wait is WaitForEndOfFrame);
			foreach (var d in destroys.Where(d => d.at <= Time.time).ToArray()) {
				destroys.Remove(d);
				Destroy(d.obj);
			}
			if (pending != null)
				Load(pending);
			Input.Clear();
			frame++;
		}

		static void Destroy(GameObject g)
		{
			if (!g)
				return;
			foreach (var child in g.transform.children.ToArray())
				Destroy(child.gameObject);
			g.destroyed = true;
			g.transform.parent?.children.Remove(g.transform);
			objects.Remove(g);
			coroutines.RemoveAll(c => !c.owner);
		}
	}

	public static class Time
	{
		/// <summary>
		/// Time advances by exactly 0.02 s per frame, so 50 frames make 1 s, and deltaTime is
		/// always 0.02, unlike Unity, where both follow the measured frame time.
		/// </summary>
		public static float time => Loop.frame * Loop.step;
		public static float deltaTime => Loop.step;
		public static float fixedDeltaTime => Loop.step;
	}

	public static class Screen
	{
		/// <summary>
		/// A fixed 1080 by 1920 screen, unlike Unity, which reports the real display size.
		/// </summary>
		public static int width => 1080;
		public static int height => 1920;
	}

	/// <summary>The host sets the pointer and what was pressed or released; each lasts one frame.</summary>
	public static class Input
	{
		public static Vector3 mousePosition;
		public static bool mouseDown, mouseUp;
		public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>(), keysUp = new HashSet<KeyCode>();
		/// <summary>
		/// The button number is ignored, unlike Unity, which tells buttons 0, 1 and 2 apart.
		/// </summary>
		public static bool GetMouseButtonDown(int button) => mouseDown;
		public static bool GetMouseButtonUp(int button) => mouseUp;
		public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
		public static bool GetKeyUp(KeyCode key) => keysUp.Contains(key);

		internal static void Clear()
		{
			mouseDown = mouseUp = false;
			keysDown.Clear();
			keysUp.Clear();
		}
	}

	public static class Application
	{
		/// <summary>
		/// Always Android and never the editor, unlike Unity, which reports where it runs.
		/// </summary>
		public static RuntimePlatform platform => RuntimePlatform.Android;
		public static bool isEditor => false;

		public static void Quit()
		{
			Loop.Broadcast("OnApplicationQuit");
			PlayerPrefs.Save();
			Loop.quit = true;
		}
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
		/// <summary>
		/// Draws nothing, unlike Unity, which draws the line in the Scene view.
		/// </summary>
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	}

	public static class PlayerPrefs
	{
		public static readonly SortedDictionary<string, object> values = new SortedDictionary<string, object>();
		static string file;

		public static int GetInt(string key) => values.TryGetValue(key, out var v) && v is int i ? i : 0;
		public static float GetFloat(string key) => values.TryGetValue(key, out var v) && v is float f ? f : 0;
		public static void SetInt(string key, int value) => values[key] = value;
		public static void SetFloat(string key, float value) => values[key] = value;
		public static bool HasKey(string key) => values.ContainsKey(key);

		public static void Save()
		{
			if (file != null)
				File.WriteAllLines(file, values.Select(p => $"{p.Key}\t{(p.Value is int ? "int" : "float")}\t{p.Value}"));
		}

		/// <summary>Forgets every key, then reads the saved file, if there is one (the host names it; tests name none).</summary>
		public static void Load(string path)
		{
			file = path;
			values.Clear();
			if (path != null && File.Exists(path))
				foreach (var cols in File.ReadAllLines(path).Select(l => l.Split('\t')))
					values[cols[0]] = cols[1] == "int" ? int.Parse(cols[2]) : (object)float.Parse(cols[2]);
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		/// <summary>Takes effect at the end of the frame.</summary>
		public static void LoadScene(string name) => Loop.pending = name;
	}
}
