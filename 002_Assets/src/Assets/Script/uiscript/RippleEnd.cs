/*
 * Destroys the ripple after 30 frames of its sprite animation, which is 2 seconds at 15 fps.
 */
using UnityEngine;

public class RippleEnd : MonoBehaviour {
    private UISpriteAnimation usa;
	// Use this for initialization
	void Awake () {
        usa = GetComponent<UISpriteAnimation>();
        Destroy(gameObject, 30f / usa.framesPerSecond);
	}
}
