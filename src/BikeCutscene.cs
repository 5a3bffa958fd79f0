using UnityEngine;

public class BikeCutscene : MonoBehaviour {

	// While set, ControllsOff keeps the player's controls hidden.
	public bool controlsoff;
}
