// Stand-in for the Unity engine (not the engine): what the engine itself does each frame, behind
// one host-facing class. The host builds the scene, then plays it with Step.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public static class Engine {
		public static List<GameObject> objects = new List<GameObject> ();
		static List<(IEnumerator routine, float at, int frame)> waiting = new List<(IEnumerator, float, int)> ();
		static int frame;

		// One frame: Awake and OnEnable for what is not awake, Start, Update, then the coroutines
		// and Invokes that are due.
		public static void Step (float deltaTime, params string[] held) {
			frame++;
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			Input.Hold (held);
			foreach (GameObject o in objects.ToArray ()) o.Wake (false);
			foreach (MonoBehaviour behaviour in Running ()) {
				if (!behaviour.started) {
					behaviour.started = true;
					Call (behaviour, "Start", null);
				}
			}
			foreach (MonoBehaviour behaviour in Running ()) {
				if (behaviour.started) Call (behaviour, "Update", null);
			}
			foreach (var wait in waiting.ToArray ()) {
				if (wait.frame < frame && wait.at <= Time.time) {
					waiting.Remove (wait);
					Resume (wait.routine);
				}
			}
		}

		// An empty scene, for a scene reload.
		public static void Clear () {
			objects.Clear ();
			waiting.Clear ();
		}

		// Enabled behaviours of active objects, checked as each is reached.
		static IEnumerable<MonoBehaviour> Running () {
			foreach (GameObject o in objects.ToArray ()) {
				foreach (MonoBehaviour behaviour in o.components.OfType<MonoBehaviour> ().ToArray ()) {
					if (o.activeSelf && behaviour.enabled) yield return behaviour;
				}
			}
		}

		// Runs a coroutine to its next yield: WaitForSeconds resumes it that much later, any
		// other yield the next frame.
		internal static void Resume (IEnumerator routine) {
			if (routine.MoveNext ()) {
				WaitForSeconds wait = routine.Current as WaitForSeconds;
				waiting.Add ((routine, wait == null ? 0 : Time.time + wait.seconds, frame));
			}
		}

		// Lifecycle methods are private in the scripts: called by name, as Unity does.
		internal static void Call (Component part, string method, object value) {
			MethodInfo m = part.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null) m.Invoke (part, BindingFlags.DoNotWrapExceptions, null, m.GetParameters ().Length == 0 ? null : new[] { value }, null);
		}
	}

	public static class Time {
		public static float deltaTime, time;
	}

	public enum KeyCode { J }

	// Held buttons and keys come from the host's Step; a Down is held now and not the frame
	// before.
	public static class Input {
		static HashSet<string> held = new HashSet<string> (), before = held;

		internal static void Hold (string[] names) {
			before = held;
			held = new HashSet<string> (names);
		}

		public static bool GetButton (string buttonName) {
			return held.Contains (buttonName);
		}

		public static bool GetButtonDown (string buttonName) {
			return held.Contains (buttonName) && !before.Contains (buttonName);
		}

		public static bool GetKeyDown (KeyCode key) {
			return GetButtonDown (key.ToString ());
		}
	}

	public class WaitForSeconds {
		public float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}
}
