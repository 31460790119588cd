// Stand-in for the Unity engine: vectors, input, time, camera, 2D hit test, log, coroutine wait and scene loading.
using System;
using System.Linq;

namespace UnityEngine {

	public struct Vector2 {
		public float x, y;

		public Vector2 ( float x, float y ) { this.x = x; this.y = y; }
	}

	public struct Vector3 {
		public float x, y;

		public static implicit operator Vector3 ( Vector2 v ) { return new Vector3 { x = v.x, y = v.y }; }
	}

	public enum TouchPhase { Began, Ended, Canceled }

	public struct Touch {
		public Vector2 position;
		public TouchPhase phase;
	}

	public enum KeyCode { Escape }

	// The host sets this frame's touches and the keys pressed in it.
	public static class Input {
		public static Touch[] touches = new Touch[0];
		public static KeyCode[] keysDown = new KeyCode[0];

		public static int touchCount { get { return touches.Length; } }

		public static Touch GetTouch ( int index ) { return touches[index]; }

		public static bool GetKeyDown ( KeyCode key ) { return keysDown.Contains(key); }
	}

	public static class Time {
		public static float deltaTime, time;
	}

	// Screen and world share one scale here.
	public class Camera {
		public static Camera main = new Camera();
		public float aspect = 1.5f;

		public Vector3 ScreenToWorldPoint ( Vector3 p ) { return p; }
	}

	public static class Physics2D {
		// The collider of an active object under the point, or null.
		public static Collider2D OverlapPoint ( Vector2 point ) {
			return GameObject.all.Where(g => g.activeInHierarchy).Select(g => (Collider2D)g.GetComponent(typeof(Collider2D))).FirstOrDefault(c => c && c.Contains(point));
		}
	}

	public static class Debug {
		public static void Log ( object message ) { Console.WriteLine(message); }
	}

	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds ( float seconds ) { this.seconds = seconds; }
	}

	public static class Application {
		public static int loadedLevel;
		// Set by Quit; the host ends the program.
		public static bool quitting;
		internal static int? loading;

		// Carried out at the end of the frame.
		public static void LoadLevel ( int index ) { loading = index; }

		public static void Quit () { quitting = true; }
	}
}
