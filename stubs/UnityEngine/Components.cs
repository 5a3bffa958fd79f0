// Stand-in for the Unity engine (not the engine): the components and assets that the scripts in
// src/ use, keeping what they are told where a reader can see it. No sound, physics or drawing.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public class Animator : Behaviour {
		public string state;
		public Dictionary<string, bool> bools = new Dictionary<string, bool> ();
		public Dictionary<int, float> layerWeights = new Dictionary<int, float> ();

		public void Play (string stateName) {
			state = stateName;
		}

		public void SetBool (string name, bool value) {
			bools [name] = value;
		}

		public void SetLayerWeight (int layerIndex, float weight) {
			layerWeights [layerIndex] = weight;
		}
	}

	public class AnimationClip : Object { }

	public class AudioClip : Object { }

	public class AudioSource : Behaviour {
		public AudioClip lastClip;

		public void PlayOneShot (AudioClip clip) {
			lastClip = clip;
		}
	}

	public class Collider : Component { }

	public class Collision { }

	// The ground is the plane y = 0: a move down stops there.
	public class CharacterController : Collider {
		public bool isGrounded;

		public void Move (Vector3 motion) {
			Vector3 p = transform.position + motion;
			isGrounded = p.y <= 0;
			if (isGrounded) p.y = 0;
			transform.position = p;
		}
	}

	public enum RigidbodyConstraints { None, FreezeAll }

	public class Rigidbody : Component {
		public RigidbodyConstraints constraints;
	}

	public class GUIStyle { }
}

namespace UnityEngine.UI {

	public class Image : Behaviour {
		public float fillAmount { get; set => field = Math.Clamp (value, 0f, 1f); } = 1;
	}
}
