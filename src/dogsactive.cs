using UnityEngine;

public class dogsactive : MonoBehaviour {

	public GameObject[] players;

	// The one of players that is active.
	public GameObject getActivePlayer () {
		foreach (GameObject player in players) {
			if (player.activeSelf) {
				return player;
			}
		}
		return null;
	}
}
