/*
 * Switches the scene's eat button object on and off; eatButton must be set before either call.
 */
using UnityEngine;

public class CanvasScript : MonoBehaviour {

	public GameObject eatButton;

	public void showEat () {
		eatButton.SetActive (true);
	}

	public void hideEat () {
		eatButton.SetActive (false);
	}
}
