/*
 * Shows the first count stars. With fewer than three, x becomes half a star width per missing
 * star, e.g. count 1 and width 40 give 40.
 */
using UnityEngine;

public class ChooseLevelStar : MonoBehaviour {
	public UISprite[] stars;
	public int count;
	
	// Use this for initialization
	void Start () {
		for (int i = 0; i < count; i++) {
			stars[i].gameObject.SetActive(true);
		}
		if(count <3) {
			transform.localPosition = new Vector3((3-count)*(stars[0].width/2f), transform.localPosition.y,0);
		}
	}
}
