// Plain stand-in for the Unity engine (UnityEngine), which cannot run here. It holds only the
// members that the game's scripts call, plus the engine's own part (Engine): the scene, the
// frame that runs the scripts, and the loading of levels.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name { get; set; }
		internal bool gone;

		public static void Destroy(Object obj) {
			Engine.dying.Add(obj);
		}

		public static implicit operator bool(Object obj) {
			return obj != null && !obj.gone;
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T>() {
			return gameObject.GetComponent<T>();
		}
	}

	public class MonoBehaviour : Component {
		internal bool awoken, started;
	}

	public class Transform : Component {
		public Vector3 position;
		public Transform parent;
	}

	public sealed class GameObject : Object {
		readonly List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public bool active = true;
		public Transform transform { get; private set; }

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.scene.Add(this);
		}

		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		internal IEnumerable<MonoBehaviour> scripts { get { return components.OfType<MonoBehaviour>(); } }

		public void SetActive(bool value) {
			active = value;
		}

		public T AddComponent<T>() where T : Component, new() {
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() {
			return components.OfType<T>().FirstOrDefault();
		}

		/// <summary>Calls the named method, private or public, on each script of this object that has
		/// one taking as many arguments as are given.</summary>
		public void SendMessage(string methodName, object value = null) {
			object[] args = value == null ? new object[0] : new[] { value };
			bool received = false;
			foreach (MonoBehaviour script in scripts.ToList()) {
				received |= Engine.Call(script, methodName, args);
			}
			if (!received) {
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
			}
		}

		public static GameObject Find(string name) {
			return Engine.Active().FirstOrDefault(g => g.name == name);
		}

		public static GameObject FindWithTag(string tag) {
			return FindGameObjectWithTag(tag);
		}

		public static GameObject FindGameObjectWithTag(string tag) {
			return FindGameObjectsWithTag(tag).FirstOrDefault();
		}

		public static GameObject[] FindGameObjectsWithTag(string tag) {
			return Engine.Active().Where(g => g.tag == tag).ToArray();
		}
	}

	/// <summary>The engine's own part, which Unity does for every script. The host hands in the level
	/// names and the builder that makes a level's objects.</summary>
	public static class Engine {
		public static string[] levels;
		public static Action<int> builder;
		public static bool quit;
		/// <summary>The key released in the coming frame.</summary>
		public static KeyCode? key;
		internal static float seconds;
		internal static int pending = -1;
		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal static readonly List<Object> dying = new List<Object>();

		/// <summary>Starts the game as a fresh launch: time and sound as new, level 0 loaded.</summary>
		public static void Start(string[] levelNames, Action<int> build) {
			levels = levelNames;
			builder = build;
			quit = false;
			key = null;
			Time.timeScale = 1;
			AudioListener.pause = false;
			Load(0);
		}

		/// <summary>Replaces the scene with the given level at once.</summary>
		static void Load(int level) {
			foreach (GameObject g in scene) {
				g.gone = true;
			}
			scene.Clear();
			dying.Clear();
			pending = -1;
			Application.loadedLevel = level;
			builder(level);
			Wake(Active().SelectMany(g => g.scripts).ToList());
		}

		/// <summary>The objects that are active, their parents included, in the order they were made.</summary>
		public static List<GameObject> Active() {
			return scene.Where(g => g.activeInHierarchy).ToList();
		}

		/// <summary>Runs one frame of the given seconds: Update on every script of an active object, those
		/// shown during the frame included after their Awake and Start; then the destroyed objects leave,
		/// and a level asked for replaces the scene.</summary>
		public static void Frame(float frameSeconds) {
			seconds = frameSeconds;
			HashSet<MonoBehaviour> done = new HashSet<MonoBehaviour>();
			List<MonoBehaviour> round;
			while ((round = Active().SelectMany(g => g.scripts).Where(done.Add).ToList()).Count > 0) {
				Wake(round);
				foreach (MonoBehaviour b in round.Where(Live)) {
					Call(b, "Update");
				}
			}
			foreach (Object o in dying) {
				o.gone = true;
			}
			dying.Clear();
			scene.RemoveAll(g => g.gone);
			key = null;
			if (pending >= 0) {
				Load(pending);
			}
		}

		/// <summary>Awake, then Start, once each, for the scripts on active objects; a loaded scene gets
		/// them at once, as a player sees it only after them.</summary>
		static void Wake(List<MonoBehaviour> scripts) {
			foreach (MonoBehaviour b in scripts.Where(b => !b.awoken && Live(b))) {
				b.awoken = true;
				Call(b, "Awake");
			}
			foreach (MonoBehaviour b in scripts.Where(b => !b.started && Live(b))) {
				b.started = true;
				Call(b, "Start");
			}
		}

		static bool Live(MonoBehaviour b) {
			return !b.gone && !b.gameObject.gone && b.gameObject.activeInHierarchy;
		}

		/// <summary>Calls a script's method by name and argument count; as in Unity, an exception it
		/// throws is logged and the game goes on. Returns false when the script has no such method.</summary>
		internal static bool Call(MonoBehaviour script, string methodName, params object[] args) {
			MethodInfo method = script.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				.FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length == args.Length);
			if (method == null) {
				return false;
			}
			try {
				method.Invoke(script, args);
			} catch (TargetInvocationException e) {
				Debug.LogError(e.InnerException);
			}
			return true;
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
	}

	public struct Bounds {
		public Vector3 center, size;

		public Bounds(Vector3 center, Vector3 size) {
			this.center = center;
			this.size = size;
		}

		public bool Contains(Vector3 point) {
			return Math.Abs(point.x - center.x) <= size.x / 2 && Math.Abs(point.y - center.y) <= size.y / 2 && Math.Abs(point.z - center.z) <= size.z / 2;
		}
	}

	public class Collider : Component {
		public Bounds bounds;
	}

	public class Rigidbody : Component {
		public Vector3 velocity;
	}

	public class Collision {
		public GameObject gameObject;
	}

	public class Sprite : Object {
	}

	public static class Debug {
		public static void LogError(object message) {
			Console.Error.WriteLine(message);
		}
	}

	public static class Time {
		public static float timeScale = 1;
		public static float deltaTime { get { return Engine.seconds * timeScale; } }
	}

	public static class Screen {
		public static int sleepTimeout;
	}

	public static class SleepTimeout {
		public const int NeverSleep = -1;
	}

	public static class Application {
		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName { get { return Engine.levels[loadedLevel]; } }

		/// <summary>Asks for a level; it replaces the scene at the end of the frame.</summary>
		public static void LoadLevel(int index) {
			Engine.pending = index;
		}

		public static void LoadLevel(string name) {
			int index = Array.IndexOf(Engine.levels, name);
			if (index < 0) {
				Debug.LogError("Level '" + name + "' is not in the build");
			} else {
				LoadLevel(index);
			}
		}

		public static void Quit() {
			Console.WriteLine("Application quits");
			Engine.quit = true;
		}

		public static void OpenURL(string url) {
			Console.WriteLine("Opens URL " + url);
		}
	}

	public enum KeyCode {
		Escape
	}

	/// <summary>A key typed in the host is released in one frame; the stand-in holds no key down longer.</summary>
	public static class Input {
		public static bool GetKey(KeyCode key) {
			return Engine.key == key;
		}

		public static bool GetKeyUp(KeyCode key) {
			return Engine.key == key;
		}
	}

	public static class AudioListener {
		public static bool pause;
	}

	/// <summary>Saved settings, kept in memory for the run.</summary>
	public static class PlayerPrefs {
		static readonly Dictionary<string, string> values = new Dictionary<string, string>();

		public static string GetString(string key, string defaultValue) {
			string value;
			return values.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetString(string key, string value) {
			values[key] = value;
		}

		public static void DeleteAll() {
			values.Clear();
		}
	}
}
