/*
 * Resets the world rotation to identity every frame, cancelling any parent rotation.
 */
using UnityEngine;

public class ItemLookAtRound : MonoBehaviour {
	void Update () {
		transform.rotation = Quaternion.Euler(Vector3.zero);
	}
}
