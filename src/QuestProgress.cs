using UnityEngine;

public class QuestProgress : MonoBehaviour {

	private float startTime;

	void Start () {
		startTime = Time.time;
	}

	// The quest's time in seconds, counted from its start.
	public float getTime () {
		return Time.time - startTime;
	}
}
