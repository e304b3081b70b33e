// Plain stand-in of the Unity engine: its value types and the engine's own components and assets.
// It holds no art or sound: a sprite is its name, and a sound played is a line in the log.
using System;

namespace UnityEngine {
	public struct Vector2 {
		public float x;
		public float y;

		public Vector2 (float x, float y) {
			this.x = x;
			this.y = y;
		}

		public Vector2 normalized {
			get {
				float length = (float)Math.Sqrt (x * x + y * y);
				return length > 0 ? new Vector2 (x / length, y / length) : this;
			}
		}
	}

	public struct Vector3 {
		public float x;
		public float y;
		public float z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public Vector3 normalized {
			get {
				float length = (float)Math.Sqrt (x * x + y * y + z * z);
				return length > 0 ? new Vector3 (x / length, y / length, z / length) : this;
			}
		}

		public override string ToString () {
			return string.Format ("({0:F2}, {1:F2}, {2:F2})", x, y, z);
		}
	}

	public struct Color {
		public float r;
		public float g;
		public float b;
		public float a;

		public Color (float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color white { get { return new Color (1, 1, 1, 1); } }

		public static Color green { get { return new Color (0, 1, 0, 1); } }

		public override string ToString () {
			return string.Format ("RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a);
		}
	}

	public class Sprite : Object {
	}

	public class AudioClip : Object {
	}

	public class TextAsset : Object {
		public string text;
	}

	public class TextMesh : Component {
		public string text = "";
		public Color color = Color.white;
	}

	public class SpriteRenderer : Component {
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class BoxCollider2D : Component {
	}

	public class Camera : Component {
		static Camera mainCamera;

		// One camera at (0, 0, -10), made when first asked and kept across loads
		public static Camera main {
			get {
				if (mainCamera == null) {
					GameObject go = new GameObject ("Main Camera");
					go.transform.position = new Vector3 (0, 0, -10);
					DontDestroyOnLoad (go);
					mainCamera = go.AddComponent<Camera> ();
				}
				return mainCamera;
			}
		}
	}

	public class AudioSource : Component {
		public AudioClip clip;
		public bool loop;

		public void PlayOneShot (AudioClip clip) {
			Debug.Log ("Sound: " + clip.name);
		}

		public void Play () {
			Debug.Log ("Sound: " + clip.name + (loop ? " (loop)" : ""));
		}
	}

	// Mass 1; AddForce acts over Unity's fixed step of 0.02 s, and gravity moves the body each frame
	public class Rigidbody2D : Component {
		public Vector2 velocity;

		public void AddForce (Vector2 force) {
			velocity = new Vector2 (velocity.x + force.x * 0.02f, velocity.y + force.y * 0.02f);
		}

		internal override void Tick () {
			velocity.y -= 9.81f * Time.deltaTime;
			Vector3 p = transform.position;
			transform.position = new Vector3 (p.x + velocity.x * Time.deltaTime, p.y + velocity.y * Time.deltaTime, p.z);
		}
	}

	public struct AnimatorStateInfo {
		public int nameHash;
	}

	// No clips: a bool set true ends its animation in the next frame, with the message in endMessage
	public class Animator : Component {
		public string endMessage;
		[NonSerialized] bool playing;

		public void SetBool (string name, bool value) {
			playing |= value;
		}

		internal override void Tick () {
			if (playing) {
				playing = false;
				gameObject.SendMessage (endMessage);
			}
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo (int layerIndex) {
			return new AnimatorStateInfo ();
		}

		public static int StringToHash (string name) {
			int hash = 17;
			foreach (char c in name) {
				hash = hash * 31 + c;
			}
			return hash;
		}
	}
}
