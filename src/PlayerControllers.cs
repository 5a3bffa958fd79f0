using UnityEngine;

public class PlayerControllers : MonoBehaviour {

	// While set, Fire5 plays playerparking's attack.
	public bool allowFire;
}
