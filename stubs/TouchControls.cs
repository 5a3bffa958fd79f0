// Stand-in for the touch-controls package: its buttons, read through UnityEngine's Input, and the
// touch zones that the scripts show and hide.
using UnityEngine;

public static class CFInput {
	public static bool GetButton (string buttonName) {
		return Input.GetButton (buttonName);
	}

	public static bool GetButtonDown (string buttonName) {
		return Input.GetButtonDown (buttonName);
	}
}

public class TouchController : MonoBehaviour {
	public TouchZone[] touchZones;
}

public class TouchZone {
	public bool shown = true;

	public void Show (bool instant) {
		shown = true;
	}

	public void Hide (bool instant) {
		shown = false;
	}

	public override string ToString () {
		return shown ? "shown" : "hidden";
	}
}
