/*
 * On Start, moves the panel 1000 units up and replays its TweenPosition from the beginning over
 * 0.8 s with BounceIn easing.
 */
using UnityEngine;

public class ShakePanel : MonoBehaviour {
    TweenPosition tp;
	// Use this for initialization
	void Start () {
        transform.localPosition = new Vector3(0,1000, 0);
        tp = GetComponent<TweenPosition>();
        tp.ResetToBeginning();
        tp.duration = 0.8f;
        tp.method = UITweener.Method.BounceIn;
        tp.Play();
        tp.enabled = true;
	}
}
