// Stand-in for the Unity engine: objects, components and behaviours, with only the members the scripts call.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {

	public class Object {
		public string name;
		internal bool destroyed, kept;

		// True unless null or destroyed, as in Unity.
		public static implicit operator bool ( Object o ) { return (object)o != null && !o.destroyed; }

		// Carried out at the end of the frame.
		public static void Destroy ( Object o ) { Host.destroying.Add(o); }

		public static void DontDestroyOnLoad ( Object o ) { o.kept = true; }
	}

	public class GameObject : Object {
		// Every object of the loaded scenes, in the order made; behaviours run in that order.
		public static List<GameObject> all = new List<GameObject>();
		public GameObject parent;
		internal List<Component> components = new List<Component>();
		bool active = true;

		public GameObject ( string name ) { this.name = name; all.Add(this); }

		public void SetActive ( bool value ) { active = value; }

		// An inactive or destroyed parent hides its children.
		public bool activeInHierarchy { get { return active && !destroyed && ( parent == null || parent.activeInHierarchy ); } }

		public Component AddComponent ( Type type ) {
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public Component GetComponent ( Type type ) { return components.Find(type.IsInstanceOfType); }

		public AudioSource audio { get { return (AudioSource)GetComponent(typeof(AudioSource)); } }

		public static GameObject Find ( string name ) { return all.Find(g => g.name == name && g.activeInHierarchy); }
	}

	public class Component : Object {
		public GameObject gameObject;

		public Component GetComponent ( Type type ) { return gameObject.GetComponent(type); }

		public AudioSource audio { get { return gameObject.audio; } }

		public Collider2D collider2D { get { return (Collider2D)GetComponent(typeof(Collider2D)); } }
	}

	public class MonoBehaviour : Component {
		internal bool awoken, started;
		// A Start that returns IEnumerator runs as a coroutine; wait is what its WaitForSeconds has left.
		internal IEnumerator routine;
		internal float wait;
	}

	public class Collider2D : Component {
		public Vector2 center, size = new Vector2(1, 1);

		internal bool Contains ( Vector2 p ) { return Math.Abs(p.x - center.x) <= size.x / 2 && Math.Abs(p.y - center.y) <= size.y / 2; }
	}

	public class AudioClip : Object {
		public float length;
	}

	// Plays no sound: it only tells whether its clip would still be playing.
	public class AudioSource : Component {
		public AudioClip clip;
		public bool loop;
		public float volume = 1;
		bool playing;
		float startedAt;

		public bool isPlaying { get { return playing && ( loop || Time.time - startedAt < clip.length ); } }

		public void Play () { playing = true; startedAt = Time.time; }

		public void Stop () { playing = false; }
	}

	public class Sprite : Object {}

	public class SpriteRenderer : Component {
		public Sprite sprite;
	}

	public class GUIText : Component {
		public string text;
	}

	// Keeps the parameters it is given; the host plays its clips.
	public class Animator : Component {
		Dictionary<string, float> floats = new Dictionary<string, float>();

		public void SetFloat ( string name, float value ) { floats[name] = value; }

		public float GetFloat ( string name ) { float v; floats.TryGetValue(name, out v); return v; }
	}
}
