// Stand-in for the Unity engine: the host loop that runs frames (Engine, the stand-in's own), and time,
// input, coroutines, scene loading, PlayerPrefs and the device calls that the scripts use.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	/// <summary>
	/// Runs frames as the engine would. The host registers BuildScene, which creates the objects of the
	/// scene that it is given by name, loads its first scene with Application.LoadLevel and calls Step.
	/// </summary>
	public static class Engine {
		class Routine {
			public MonoBehaviour owner;
			public IEnumerator body;
			public int frame;
			public float until;
		}
		const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		internal static List<Object> live;
		internal static List<GameObject> scene;
		internal static HashSet<GameObject> doomed, kept;
		static List<Routine> routines;
		static HashSet<(Collider, Collider)> touching;
		internal static HashSet<string> held, before;
		internal static string loading;
		internal static int loads;
		static int frame;
		public static Action<string> BuildScene;

		static Engine() {
			Clear();
		}
		/// <summary>
		/// Forgets every object, scene, saved value, input and the time, for the next test.
		/// </summary>
		public static void Clear() {
			live = new List<Object>();
			scene = new List<GameObject>();
			doomed = new HashSet<GameObject>();
			kept = new HashSet<GameObject>();
			routines = new List<Routine>();
			touching = new HashSet<(Collider, Collider)>();
			held = before = new HashSet<string>();
			loading = null;
			loads = frame = 0;
			BuildScene = null;
			Time.time = Time.deltaTime = 0;
			Time.timeScale = 1;
			Application.loadedLevelName = "";
			PlayerPrefs.values = new Dictionary<string, object>();
			Random.source = new System.Random(0);
			Screen.sleepTimeout = 0;
		}
		/// <summary>
		/// One frame of deltaTime seconds (scaled by Time.timeScale) with the named buttons and keys held.
		/// </summary>
		public static void Step(float deltaTime, params string[] held) {
			frame++;
			Time.deltaTime = deltaTime * Time.timeScale;
			Time.time += Time.deltaTime;
			before = Engine.held;
			Engine.held = new HashSet<string>(held);
			foreach (var script in Scripts().Where(s => !s.started).ToList()) {
				script.started = true;
				if (Call(script, "Start") is IEnumerator body) Run(script, body);
			}
			foreach (var script in Scripts().ToList()) if (script.gameObject.active && script.enabled) Call(script, "Update");
			foreach (var script in Scripts().ToList()) Call(script, "OnGUI");
			foreach (var routine in routines.ToList()) if (Ready(routine) && !Next(routine)) routines.Remove(routine);
			var colliders = Colliders().ToList();
			var now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < colliders.Count; i++) {
				for (int j = i + 1; j < colliders.Count; j++) {
					Collider a = colliders[i], b = colliders[j];
					if (a.gameObject != b.gameObject && Vector3.Distance(a.transform.position, b.transform.position) < a.radius + b.radius) now.Add((a, b));
				}
			}
			foreach (var (a, b) in now.Except(touching).ToList()) {
				foreach (var script in a.gameObject.components.OfType<MonoBehaviour>().ToList()) Call(script, "OnTriggerEnter", b);
				foreach (var script in b.gameObject.components.OfType<MonoBehaviour>().ToList()) Call(script, "OnTriggerEnter", a);
			}
			touching = now;
			foreach (var gone in doomed.ToList()) Remove(gone);
			doomed.Clear();
			if (loading == null) return;
			foreach (var gone in scene.Except(kept).ToList()) Remove(gone);
			Application.loadedLevelName = loading;
			loading = null;
			loads++;
			BuildScene?.Invoke(Application.loadedLevelName);
		}
		static IEnumerable<MonoBehaviour> Scripts() {
			return scene.Where(g => g.active).SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(s => s.enabled);
		}
		internal static IEnumerable<Collider> Colliders() {
			return scene.Where(g => g.active).SelectMany(g => g.components.OfType<Collider>());
		}
		static void Remove(GameObject gone) {
			scene.Remove(gone);
			kept.Remove(gone);
			live.RemoveAll(o => o == gone || o is Component c && c.gameObject == gone);
			routines.RemoveAll(r => r.owner.gameObject == gone);
		}
		/// <summary>
		/// Calls the named method of the script where it has one that takes these arguments.
		/// </summary>
		internal static object Call(object target, string name, params object[] args) {
			var key = (target.GetType(), name);
			if (!methods.TryGetValue(key, out var method)) methods[key] = method = key.Item1.GetMethod(name, Members, args.Select(a => a.GetType()).ToArray());
			return method?.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
		}
		internal static void Wake(Component component) {
			Call(component, "Awake");
			Call(component, "OnEnable");
		}
		internal static void Run(MonoBehaviour owner, IEnumerator body) {
			var routine = new Routine { owner = owner, body = body };
			if (Next(routine)) routines.Add(routine);
		}
		static bool Next(Routine routine) {
			if (!routine.body.MoveNext()) return false;
			routine.frame = frame;
			if (routine.body.Current is WaitForSeconds wait) routine.until = Time.time + wait.seconds;
			return true;
		}
		static bool Ready(Routine routine) {
			switch (routine.body.Current) {
				case WaitForSeconds _: return Time.time + 1e-4f >= routine.until;
				case AsyncOperation load: return load.isDone;
				default: return routine.frame < frame;
			}
		}
		/// <summary>
		/// A copy of each component, fields copied; a field that points at the original, its transform or
		/// one of its components points at the clone's own.
		/// </summary>
		internal static GameObject Clone(GameObject original, Vector3 position, Quaternion rotation) {
			var clone = new GameObject(original.name + "(Clone)") { tag = original.tag };
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			var own = new Dictionary<object, object> { [original] = clone, [original.transform] = clone.transform };
			foreach (var component in original.components.Skip(1)) {
				var copy = (Component)Activator.CreateInstance(component.GetType());
				own[component] = copy;
				clone.components.Add(copy);
			}
			foreach (var component in original.components.Skip(1)) {
				for (var type = component.GetType(); type != typeof(Object); type = type.BaseType) {
					foreach (var field in type.GetFields(Members | BindingFlags.DeclaredOnly)) {
						var value = field.GetValue(component);
						field.SetValue(own[component], value != null && own.TryGetValue(value, out var mine) ? mine : value);
					}
				}
				if (own[component] is MonoBehaviour script) script.started = false;
			}
			foreach (var copy in clone.components.Skip(1).ToList()) Wake(copy);
			return clone;
		}
		internal static Object[] Found(Type type, IEnumerable<Object> objects) {
			var found = objects.Where(type.IsInstanceOfType).ToArray();
			var typed = Array.CreateInstance(type, found.Length);
			Array.Copy(found, typed, found.Length);
			return (Object[])typed;
		}
	}

	public static class Time {
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float timeScale { get; set; }
	}

	public enum KeyCode {
		Escape
	}

	/// <summary>
	/// A device at rest: buttons and keys are the names held in this frame, the mouse and axes read zero.
	/// </summary>
	public static class Input {
		public static Vector3 mousePosition => default;
		public static float GetAxis(string axisName) {
			return 0;
		}
		public static bool GetButton(string buttonName) {
			return Engine.held.Contains(buttonName);
		}
		public static bool GetButtonDown(string buttonName) {
			return GetButton(buttonName) && !Engine.before.Contains(buttonName);
		}
		public static bool GetKeyDown(KeyCode key) {
			return GetButtonDown(key.ToString());
		}
		public static bool GetMouseButtonDown(int button) {
			return GetButtonDown("Mouse" + button);
		}
	}

	/// <summary>
	/// Kept in memory for the run; a missing key reads as 0 or "".
	/// </summary>
	public static class PlayerPrefs {
		internal static Dictionary<string, object> values;
		public static void SetInt(string key, int value) {
			values[key] = value;
		}
		public static void SetString(string key, string value) {
			values[key] = value;
		}
		public static int GetInt(string key) {
			return values.GetValueOrDefault(key) is int value ? value : 0;
		}
		public static string GetString(string key) {
			return values.GetValueOrDefault(key) as string ?? "";
		}
	}

	public static class Application {
		public static string loadedLevelName { get; internal set; }
		/// <summary>
		/// Loads at the end of the frame.
		/// </summary>
		public static void LoadLevel(string name) {
			Engine.loading = name;
		}
		public static AsyncOperation LoadLevelAsync(string name) {
			LoadLevel(name);
			return new AsyncOperation();
		}
		public static void OpenURL(string url) {
			Console.WriteLine("open " + url);
		}
	}

	public class AsyncOperation {
		readonly int load = Engine.loads + 1;
		public bool isDone => Engine.loads >= load;
	}

	public class WaitForSeconds {
		internal readonly float seconds;
		public WaitForSeconds(float seconds) {
			this.seconds = seconds;
		}
	}

	public static class Screen {
		public static int sleepTimeout { get; set; }
	}
	public static class SleepTimeout {
		public const int NeverSleep = -1;
	}

	public static class Debug {
		public static void Log(object message) {
			Console.Error.WriteLine(message);
		}
	}

	public static class Handheld {
		public static void Vibrate() {
			Console.Error.WriteLine("vibrate");
		}
	}

	public static class GUILayout {
		public static void Label(string text) {
			Console.WriteLine(text);
		}
	}

	public static class Resources {
		/// <summary>
		/// Every live object of the type, assets and inactive objects included.
		/// </summary>
		public static Object[] FindObjectsOfTypeAll(Type type) {
			return Engine.Found(type, Engine.live);
		}
	}
}
