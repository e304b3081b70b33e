// Plain stand-in of the Unity engine: the frame loop (stand-in only, driven by the host with Step and
// Reset), coroutines, scene loading, resources and the engine's static services.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		internal static List<GameObject> objects = new List<GameObject> ();
		internal static List<Coroutine> coroutines = new List<Coroutine> ();
		internal static List<Object> pendingDestroy = new List<Object> ();
		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo> ();
		static string pendingLevel;
		static bool inFrame;
		static double time;
		static int frameCount;

		// One frame: engine components, Start, Update, coroutines and Invoke, then destruction
		public static void Step (float deltaTime) {
			inFrame = true;
			Time.deltaTime = deltaTime;
			time += deltaTime;
			frameCount++;
			GameObject[] live = objects.Where (go => go.InScene && go.activeInHierarchy).ToArray ();
			foreach (GameObject go in live) {
				foreach (Component c in go.components.ToArray ()) {
					c.Tick ();
				}
			}
			MonoBehaviour[] behaviours = live.SelectMany (go => go.components.OfType<MonoBehaviour> ()).ToArray ();
			foreach (MonoBehaviour m in behaviours) {
				if (m.enabledNow && !m.started) {
					m.started = true;
					Call (m, "Start");
				}
			}
			foreach (MonoBehaviour m in behaviours) {
				if (m.enabledNow && m.started) {
					Call (m, "Update");
				}
			}
			foreach (Coroutine c in coroutines.ToArray ()) {
				if (c.owner.destroyed) {
					c.done = true;
				} else if (c.frame < frameCount && (c.wait is WaitForSeconds ? time >= c.until - 1e-6 : !(c.wait is Coroutine) || ((Coroutine)c.wait).done)) {
					Advance (c);
				}
			}
			coroutines.RemoveAll (c => c.done);
			inFrame = false;
			foreach (Object o in pendingDestroy.ToArray ()) {
				DestroyNow (o);
			}
			pendingDestroy.Clear ();
			if (pendingLevel != null) {
				Application.loadedLevelName = pendingLevel;
				pendingLevel = null;
			}
		}

		// Empties the scene and the registered assets
		public static void Reset () {
			foreach (GameObject go in objects) {
				go.destroyed = true;
				go.components.ForEach (c => c.destroyed = true);
			}
			objects.Clear ();
			coroutines.Clear ();
			pendingDestroy.Clear ();
			Resources.assets.Clear ();
			pendingLevel = null;
			time = 0;
			frameCount = 0;
			Application.loadedLevelName = "";
		}

		internal static void Advance (Coroutine c) {
			if (!c.routine.MoveNext ()) {
				c.done = true;
				return;
			}
			c.wait = c.routine.Current;
			c.frame = frameCount;
			if (c.wait is WaitForSeconds w) {
				c.until = time + w.seconds;
			}
		}

		// Awake, then OnEnable, when a component becomes active in the scene
		internal static void Refresh (GameObject go) {
			bool on = go.InScene && go.activeInHierarchy;
			foreach (Component c in go.components.ToArray ()) {
				(c as MonoBehaviour)?.Enable (on);
			}
			foreach (Transform child in go.transform.children.ToArray ()) {
				Refresh (child.gameObject);
			}
		}

		// Calls a method of any access, with no parameter or one; false when there is none
		internal static bool Call (object target, string name, object value = null) {
			Type type = target.GetType ();
			if (!methods.TryGetValue ((type, name), out MethodInfo method)) {
				for (Type t = type; t != null && method == null; t = t.BaseType) {
					method = t.GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault (m => m.Name == name && m.GetParameters ().Length <= 1);
				}
				methods [(type, name)] = method;
			}
			if (method == null) {
				return false;
			}
			ParameterInfo[] p = method.GetParameters ();
			object[] args = p.Length == 0 ? null : new object[] { value ?? (p [0].HasDefaultValue ? p [0].DefaultValue : null) };
			method.Invoke (target, BindingFlags.DoNotWrapExceptions, null, args, null);
			return true;
		}

		static void DestroyNow (Object o) {
			if (o.destroyed) {
				return;
			}
			if (o is GameObject go) {
				foreach (Transform child in go.transform.children.ToArray ()) {
					DestroyNow (child.gameObject);
				}
				foreach (Component c in go.components.ToArray ()) {
					DestroyNow (c);
				}
				go.transform.parentT?.children.Remove (go.transform);
				objects.Remove (go);
			} else {
				Component c = (Component)o;
				if (c is MonoBehaviour m && m.awoken) {
					Call (m, "OnDestroy");
				}
				c.go.components.Remove (c);
			}
			o.destroyed = true;
		}

		internal static void LoadLevel (string name) {
			foreach (GameObject go in objects) {
				if (go.transform.parentT is null && go.InScene && !go.kept) {
					Object.Destroy (go);
				}
			}
			if (inFrame) {
				pendingLevel = name;
			} else {
				Application.loadedLevelName = name;
			}
		}
	}

	public class Coroutine {
		internal IEnumerator routine;
		internal MonoBehaviour owner;
		internal bool done;
		internal object wait;
		internal int frame;
		internal double until;
	}

	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	public static class Time {
		/// <summary>
		/// A plain field here, written by Engine.Step before each frame; Unity's Time.deltaTime is
		/// a read-only property.
		/// </summary>
		public static float deltaTime;
	}

	public static class Application {
		static string dataPath = System.IO.Path.GetFullPath ("save");

		// Settable in the stand-in; the folder is made when missing
		public static string persistentDataPath {
			get {
				Directory.CreateDirectory (dataPath);
				return dataPath;
			}
			set { dataPath = value; }
		}

		public static string loadedLevelName { get; internal set; } = "";

		public static void LoadLevel (string name) {
			Engine.LoadLevel (name);
		}
	}

	public static class Resources {
		internal static Dictionary<string, GameObject> assets = new Dictionary<string, GameObject> ();

		// Stand-in only: the host registers its prefabs, which are assets and not in the scene
		public static void Register (string path, GameObject prefab) {
			prefab.asset = true;
			assets [path] = prefab;
		}

		public static Object Load (string path) {
			if (assets.TryGetValue (path, out GameObject prefab)) {
				return prefab;
			}
			string dir = System.IO.Path.Combine (AppContext.BaseDirectory, "Resources", System.IO.Path.GetDirectoryName (path));
			string file = Directory.Exists (dir) ? Directory.GetFiles (dir, System.IO.Path.GetFileName (path) + ".*").FirstOrDefault () : null;
			// Any file found with that name comes back as a TextAsset of its text, whatever its
			// extension; Unity returns the type the file was imported as, such as a texture for an
			// image.
			return file == null ? null : new TextAsset { name = System.IO.Path.GetFileName (path), text = File.ReadAllText (file) };
		}

		// Sprites and sounds are blank placeholders named after the path: the stand-in has no art
		public static T Load<T> (string path) where T : Object {
			// A Sprite or AudioClip request never gives null in this stub, even when no such file
			// exists; Unity returns null for a path with no asset.
			if (typeof (T) == typeof (Sprite) || typeof (T) == typeof (AudioClip)) {
				T placeholder = (T)Activator.CreateInstance (typeof (T));
				placeholder.name = path;
				return placeholder;
			}
			return Load (path) as T;
		}
	}

	public static class Random {
		static System.Random random = new System.Random ();

		public static float Range (float min, float max) {
			return min + (float)random.NextDouble () * (max - min);
		}

		public static int Range (int min, int max) {
			return max <= min ? min : random.Next (min, max);
		}
	}

	public static class Debug {
		public static void Log (object message) {
			Console.WriteLine (message);
		}
	}

	[AttributeUsage (AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponentAttribute : Attribute {
		/// <summary>
		/// The type argument is dropped in this stub; Unity adds the named component when a
		/// component carrying this attribute is added.
		/// </summary>
		public RequireComponentAttribute (Type type) {
		}
	}
}

namespace UnityEngine.EventSystems {
	/// <summary>
	/// An empty component in this stub; Unity's EventTrigger keeps a list of entries and calls them
	/// on UI events.
	/// </summary>
	public class EventTrigger : MonoBehaviour {
	}
}
