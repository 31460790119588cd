// Stand-in for the Unity engine: the frame loop that a host drives, calling the behaviours' messages by name.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public static class Host {
		internal static List<Object> destroying = new List<Object>();
		// Builds the scene of an index, as Unity would load it from the scene file.
		static Action<int> build;

		// Clears every object and the time, then builds scene 0.
		public static void Start ( Action<int> builder ) {
			GameObject.all.Clear();
			destroying.Clear();
			Input.touches = new Touch[0];
			Input.keysDown = new KeyCode[0];
			Time.deltaTime = Time.time = 0;
			Camera.main = new Camera();
			Application.quitting = false;
			Application.loading = null;
			build = builder;
			Load(0);
		}

		// One frame: Awake, coroutines, Start, Update, then what Destroy and LoadLevel asked for.
		public static void Step ( float deltaTime ) {
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			foreach ( MonoBehaviour b in Live() )
				if ( !b.awoken ) { b.awoken = true; Call(b, "Awake"); }
			foreach ( MonoBehaviour b in Live() )
				if ( b.routine != null && ( b.wait -= deltaTime ) <= 0 ) Resume(b);
			foreach ( MonoBehaviour b in Live() )
				if ( !b.started ) {
					b.started = true;
					b.routine = Call(b, "Start") as IEnumerator;
					if ( b.routine != null ) Resume(b);
				}
			foreach ( MonoBehaviour b in Live() )
				if ( b.started ) Call(b, "Update");

			// Loading a scene removes every object not kept by DontDestroyOnLoad.
			if ( Application.loading != null ) destroying.AddRange(GameObject.all.Where(g => !g.kept));
			foreach ( Object o in destroying ) {
				o.destroyed = true;
				GameObject.all.Remove(o as GameObject);
			}
			destroying.Clear();
			if ( Application.loading != null ) Load(Application.loading.Value);
		}

		static void Load ( int index ) {
			Application.loading = null;
			Application.loadedLevel = index;
			build(index);
		}

		// Behaviours of active objects, each checked when its turn comes.
		static IEnumerable<MonoBehaviour> Live () {
			return GameObject.all.ToList().SelectMany(g => g.components.OfType<MonoBehaviour>().ToList()).Where(b => b.gameObject.activeInHierarchy);
		}

		static object Call ( MonoBehaviour b, string message ) {
			MethodInfo m = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			return m == null ? null : m.Invoke(b, null);
		}

		static void Resume ( MonoBehaviour b ) {
			if ( b.routine.MoveNext() ) {
				WaitForSeconds w = b.routine.Current as WaitForSeconds;
				b.wait = w == null ? 0 : w.seconds;
			}
			else b.routine = null;
		}
	}
}
