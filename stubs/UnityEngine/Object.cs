// Stand-in for the Unity engine (not the engine): objects, components and behaviours, with only
// the members that the scripts in src/ call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public class Object {
		public string name { get; set; }

		// False for null, as in `if (!player)`.
		public static implicit operator bool (Object o) {
			return o != null;
		}

		// Copies a GameObject, or the object of a Component and returns the copy's component.
		// The copy is active and wakes at once.
		public static T Instantiate<T> (T original, Vector3 position, Quaternion rotation) where T : Object {
			GameObject source = original as GameObject ?? (original as Component).gameObject;
			GameObject copy = new GameObject (source.name + "(Clone)");
			copy.tag = source.tag;
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (Component part in source.components.Skip (1)) {
				Component clone = (Component)part.MemberwiseClone ();
				clone.gameObject = copy;
				if (clone is MonoBehaviour behaviour) behaviour.awake = behaviour.started = false;
				copy.components.Add (clone);
			}
			copy.Wake (false);
			return (original is Component ? copy.components [source.components.IndexOf (original as Component)] : copy as Object) as T;
		}

		public static Object FindObjectOfType (Type type) {
			return Engine.objects.Where (o => o.activeSelf).SelectMany (o => o.components).FirstOrDefault (type.IsInstanceOfType);
		}
	}

	public class GameObject : Object {
		public List<Component> components = new List<Component> ();
		public string tag { get; set; } = "Untagged";
		public bool activeSelf { get; private set; } = true;

		public GameObject (string name) {
			this.name = name;
			AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public GameObject gameObject { get { return this; } }
		public Transform transform { get { return (Transform)components [0]; } }

		// Runs no Awake: the scene's fields are set first, as a loaded scene's are.
		public T AddComponent<T> () where T : Component, new () {
			T part = new T { gameObject = this };
			components.Add (part);
			return part;
		}

		public T GetComponent<T> () {
			return components.OfType<T> ().FirstOrDefault ();
		}

		public void SetActive (bool value) {
			bool was = activeSelf;
			activeSelf = value;
			if (value && !was) Wake (true);
		}

		// Awake for the behaviours not yet awake, then OnEnable: for all of them when `all`.
		internal void Wake (bool all) {
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour> ().ToArray ()) {
				if (!activeSelf || (behaviour.awake && !all)) continue;
				if (!behaviour.awake) {
					behaviour.awake = true;
					Engine.Call (behaviour, "Awake", null);
				}
				if (behaviour.enabled) Engine.Call (behaviour, "OnEnable", null);
			}
		}

		public static GameObject FindWithTag (string tag) {
			return Engine.objects.FirstOrDefault (o => o.activeSelf && o.tag == tag);
		}

		// How the host delivers a UI click or a trigger: calls the method on every component
		// that has it.
		public void SendMessage (string methodName, object value) {
			foreach (Component part in components.ToArray ()) Engine.Call (part, methodName, value);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T> () {
			return gameObject.GetComponent<T> ();
		}

		public Component GetComponent (Type type) {
			return gameObject.components.FirstOrDefault (type.IsInstanceOfType);
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awake, started;

		public void StartCoroutine (IEnumerator routine) {
			Engine.Resume (routine);
		}

		public void Invoke (string methodName, float time) {
			StartCoroutine (Later (methodName, time));
		}

		IEnumerator Later (string methodName, float time) {
			yield return new WaitForSeconds (time);
			Engine.Call (this, methodName, null);
		}

		public static void print (object message) {
			Console.WriteLine (message);
		}
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;

		// No parenting here: local and world position are the same.
		public Vector3 localPosition { get { return position; } set { position = value; } }

		public void Translate (Vector3 translation) {
			position = position + rotation * translation;
		}

		public void Rotate (Vector3 eulers) {
			rotation = rotation * Quaternion.Euler (eulers);
		}
	}
}
