// Stand-in for the joystick package: the speed that ShootWater sets.
using UnityEngine;

public class EasyJoystick : MonoBehaviour {
	public Vector2 speed;
}
