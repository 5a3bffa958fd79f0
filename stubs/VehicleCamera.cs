// Stand-in for the vehicle camera: the view that flying switches.
using UnityEngine;

public class VehicleCamera : MonoBehaviour {
	public int Switch;
}
