using UnityEngine;

public class gameplay : MonoBehaviour {

	// The selected character variant, an index into the per-variant model arrays.
	public static int count;
}
