using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

// Does the engine's part: loads the scene, then plays one frame for each line of standard input
// and prints what the line changed.
public static class Program {

	public const float FrameTime = 1 / 16f;

	public static void Main () {
		Scene.Load ();
		Engine.Step (FrameTime);
		string line;
		while ((line = Console.ReadLine ()) != null) {
			Dictionary<string, string> before = Snapshot ();
			Play (line.Split (' ', StringSplitOptions.RemoveEmptyEntries));
			foreach (KeyValuePair<string, string> value in Snapshot ()) {
				if (!before.TryGetValue (value.Key, out string old)) {
					Console.WriteLine (value.Key + ": " + value.Value);
				} else if (old != value.Value) {
					Console.WriteLine (value.Key + ": " + old + " -> " + value.Value);
				}
			}
		}
	}

	// `wait S` plays S seconds of frames; otherwise a word is a button or key held this frame,
	// `Object.method` a UI click, `A>B` A entering B's trigger and `A<B` leaving it.
	static void Play (string[] words) {
		if (words.Length == 2 && words [0] == "wait") {
			for (int i = (int)Math.Round (float.Parse (words [1], CultureInfo.InvariantCulture) / FrameTime); i > 0; i--) {
				Engine.Step (FrameTime);
			}
			return;
		}
		List<string> held = new List<string> ();
		foreach (string word in words) {
			string[] names = word.Split ('.', '<', '>');
			GameObject a = Scene.Find (names [0]), b = names.Length > 1 ? Scene.Find (names [1]) : null;
			if (names.Length == 1) {
				held.Add (word);
			} else if (word.Contains ('.') && a != null && a.components.Any (c => c.GetType ().GetMethod (names [1], BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly) != null)) {
				a.SendMessage (names [1], null);
			} else if (!word.Contains ('.') && a?.GetComponent<Collider> () != null && b?.GetComponent<Collider> () != null) {
				string message = word.Contains ('>') ? "OnTriggerEnter" : "OnTriggerExit";
				b.SendMessage (message, a.GetComponent<Collider> ());
				a.SendMessage (message, b.GetComponent<Collider> ());
			} else {
				Console.WriteLine ("no such object, method or collider: " + word);
			}
		}
		Engine.Step (FrameTime, held.ToArray ());
	}

	// Each object's on or off, position and rotation, and the public fields of its components.
	static Dictionary<string, string> Snapshot () {
		Dictionary<string, string> values = new Dictionary<string, string> ();
		foreach (GameObject o in Engine.objects) {
			string id = o.name;
			while (values.ContainsKey (id)) id += "'";
			values [id] = o.activeSelf ? "on" : "off";
			values [id + ".position"] = o.transform.position.ToString ();
			values [id + ".rotation"] = o.transform.rotation.ToString ();
			foreach (Component part in o.components.Skip (1)) {
				string key = id + "." + part.GetType ().Name + ".";
				foreach (FieldInfo field in part.GetType ().GetFields ()) {
					values [key + field.Name] = Show (field.GetValue (part));
				}
				foreach (PropertyInfo property in part.GetType ().GetProperties (BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)) {
					values [key + property.Name] = Show (property.GetValue (part));
				}
			}
		}
		return values;
	}

	static string Show (object value) {
		if (value == null) return "none";
		if (value is Component part) return part.gameObject.name;
		if (value is UnityEngine.Object o) return o.name;
		if (value is IEnumerable items && !(value is string)) return "[" + string.Join (", ", items.Cast<object> ().Select (Show)) + "]";
		return Convert.ToString (value, CultureInfo.InvariantCulture);
	}
}
