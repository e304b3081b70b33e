// Plain stand-in of the Unity engine (UnityEngine): its objects, components and hierarchy, with
// only the members that the game's scripts call. Engine.cs holds the frame loop that drives them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		[NonSerialized] internal bool destroyed;

		public virtual string name { get; set; }

		public static bool operator == (Object a, Object b) {
			bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals (a, b);
		}

		public static bool operator != (Object a, Object b) {
			return !(a == b);
		}

		public override bool Equals (object other) {
			return this == other as Object;
		}

		public override int GetHashCode () {
			return base.GetHashCode ();
		}

		// Clones the whole hierarchy; fields that point into the original point into the clone.
		public static Object Instantiate (Object original) {
			Dictionary<object, object> map = new Dictionary<object, object> (ReferenceEqualityComparer.Instance);
			// Only a GameObject can be cloned here: passing a component throws
			// InvalidCastException, unlike Unity, which clones the component's whole GameObject
			// and returns the matching component of the clone.
			GameObject clone = Copy ((GameObject)original, null, map);
			clone.name = original.name + "(Clone)";
			foreach (KeyValuePair<object, object> pair in map) {
				if (!(pair.Key is Component)) {
					continue;
				}
				for (Type t = pair.Key.GetType (); t != typeof (Component); t = t.BaseType) {
					foreach (FieldInfo f in t.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
						// Unity copies public fields of scripts, and its own components whole
						if ((f.IsPublic || t.Assembly == typeof (Object).Assembly) && !f.IsDefined (typeof (NonSerializedAttribute))) {
							// Private fields marked SerializeField are left at their defaults
							// here, while Unity copies them into the clone as well.
							object value = f.GetValue (pair.Key);
							f.SetValue (pair.Value, value != null && map.TryGetValue (value, out object inClone) ? inClone : value);
						}
					}
				}
			}
			Engine.Refresh (clone);
			return clone;
		}

		public static T Instantiate<T> (T original) where T : Object {
			return (T)Instantiate ((Object)original);
		}

		static GameObject Copy (GameObject original, Transform parent, Dictionary<object, object> map) {
			GameObject go = new GameObject (original.name);
			go.active = original.active;
			go.transform.parentT = parent;
			if (parent is not null) {
				parent.children.Add (go.transform);
			}
			map [original] = go;
			map [original.transform] = go.transform;
			foreach (Component c in original.components) {
				if (!(c is Transform)) {
					map [c] = go.Attach ((Component)Activator.CreateInstance (c.GetType (), true));
				}
			}
			foreach (Transform child in original.transform.children) {
				Copy (child.gameObject, go.transform, map);
			}
			return go;
		}

		public static void Destroy (Object obj) {
			if (obj is not null && !obj.destroyed) {
				Engine.pendingDestroy.Add (obj);
			}
		}

		public static void DontDestroyOnLoad (Object target) {
			GameObject go = target as GameObject ?? ((Component)target).gameObject;
			go.kept = true;
		}

		public static T FindObjectOfType<T> () where T : Object {
			foreach (GameObject go in Engine.objects) {
				T found = go.InScene && go.activeInHierarchy ? go.GetComponent<T> () : null;
				if (found != null) {
					return found;
				}
			}
			return null;
		}
	}

	public sealed class GameObject : Object {
		[NonSerialized] internal List<Component> components = new List<Component> ();
		internal bool active = true;
		internal bool kept;
		internal bool asset;

		public Transform transform { get; private set; }

		public GameObject () : this ("New Game Object") {
		}

		public GameObject (string name) {
			this.name = name;
			transform = (Transform)Attach (new Transform ());
			Engine.objects.Add (this);
		}

		internal Component Attach (Component c) {
			c.go = this;
			components.Add (c);
			return c;
		}

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy {
			get { return active && (transform.parentT is null || transform.parentT.gameObject.activeInHierarchy); }
		}

		// Prefabs (assets) are not in the scene, and neither are their children
		internal bool InScene {
			get { return !destroyed && (transform.parentT is null ? !asset : transform.parentT.gameObject.InScene); }
		}

		internal string Path {
			get { return transform.parentT is null ? name : transform.parentT.gameObject.Path + "/" + name; }
		}

		public void SetActive (bool value) {
			active = value;
			Engine.Refresh (this);
		}

		public T GetComponent<T> () {
			foreach (Component c in components) {
				if (c is T found) {
					return found;
				}
			}
			return default (T);
		}

		public T AddComponent<T> () where T : Component {
			return (T)AddComponent (typeof (T));
		}

		public Component AddComponent (Type type) {
			Component c = Attach ((Component)Activator.CreateInstance (type, true));
			Engine.Refresh (this);
			return c;
		}

		// Active objects in the scene, by name or by the end of their hierarchy path ("Stage/Stage")
		public static GameObject Find (string name) {
			foreach (GameObject go in Engine.objects) {
				if (go.InScene && go.activeInHierarchy && (go.Path == name || go.Path.EndsWith ("/" + name))) {
					return go;
				}
			}
			return null;
		}

		public void SendMessage (string methodName, object value = null) {
			bool received = false;
			foreach (Component c in components.ToArray ()) {
				received |= c is MonoBehaviour && Engine.Call (c, methodName, value);
			}
			if (!received) {
				Debug.Log ("SendMessage " + methodName + " has no receiver on " + name);
			}
		}
	}

	public class Component : Object {
		internal GameObject go;

		public GameObject gameObject { get { return go; } }

		public Transform transform { get { return go.transform; } }

		public override string name { get { return go.name; } set { go.name = value; } }

		public T GetComponent<T> () {
			return go.GetComponent<T> ();
		}

		// Per-frame work of the engine's own components (physics, animation)
		internal virtual void Tick () {
		}
	}

	public class MonoBehaviour : Component {
		[NonSerialized] internal bool awoken;
		[NonSerialized] internal bool enabledNow;
		[NonSerialized] internal bool started;

		internal void Enable (bool on) {
			if (on == enabledNow || destroyed) {
				return;
			}
			enabledNow = on;
			if (on && !awoken) {
				awoken = true;
				Engine.Call (this, "Awake");
			}
			Engine.Call (this, on ? "OnEnable" : "OnDisable");
		}

		public Coroutine StartCoroutine (IEnumerator routine) {
			Coroutine c = new Coroutine { routine = routine, owner = this };
			Engine.Advance (c);
			if (!c.done) {
				Engine.coroutines.Add (c);
			}
			return c;
		}

		public void Invoke (string methodName, float time) {
			StartCoroutine (Invoking (methodName, time));
		}

		IEnumerator Invoking (string methodName, float time) {
			yield return new WaitForSeconds (time);
			Engine.Call (this, methodName);
		}
	}

	public class Transform : Component, IEnumerable {
		[NonSerialized] internal Transform parentT;
		[NonSerialized] internal List<Transform> children = new List<Transform> ();

		// World position: moving a parent does not move its children
		public Vector3 position;
		public Vector3 localScale = new Vector3 (1, 1, 1);

		public Transform parent {
			get { return parentT; }
			set {
				if (parentT is not null) {
					parentT.children.Remove (this);
				}
				parentT = value;
				if (value is not null) {
					value.children.Add (this);
				}
				Engine.Refresh (gameObject);
			}
		}

		/// <summary>
		/// Matches only a direct child by its exact name, while Unity also takes a path such as
		/// "a/b" here and searches down the hierarchy.
		/// </summary>
		public Transform FindChild (string name) {
			return children.Find (c => c.name == name);
		}

		public IEnumerator GetEnumerator () {
			return children.ToArray ().GetEnumerator ();
		}
	}
}
