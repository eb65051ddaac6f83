/*
 * Clamps the local y position into [minHeight, maxHeight] every frame, leaving x and z unchanged.
 * If minHeight exceeds maxHeight, the second check wins and y ends at minHeight.
 */
using UnityEngine;

public class DragOut : MonoBehaviour {

    public float maxHeight;
    public float minHeight;
    // Update is called once per frame
	void Update () {
        if(transform.localPosition.y >= maxHeight)
        {
            transform.localPosition = new Vector3(transform.localPosition.x, maxHeight, transform.localPosition.z);
        }
        if(transform.localPosition.y <= minHeight)
        {
            transform.localPosition = new Vector3(transform.localPosition.x, minHeight, transform.localPosition.z);
        }
	}
}
