/*
 * Blinks a sprite. After waiting time seconds it hides the UISprite on winkCompent for winkTime
 * seconds, then shows it again and waits a new random 1, 2 or 3 seconds before the next blink.
 */
using UnityEngine;

public class RandomWink : MonoBehaviour {

	public GameObject winkCompent;
	public int time = 1;
	public float winkTime = 0.1f;
	private float winking;
	private float duration;
	private bool startWink;

	void Update () {
		if(startWink)
		{
			if(winking >= winkTime)
			{
				winking = 0;
				startWink = false;
				winkCompent.GetComponent<UISprite>().enabled = true;
			} else {
				winking += Time.deltaTime;
			}
		} else {
			if(duration >= time)
			{
				duration = 0;
				time = UnityEngine.Random.Range(1, 4);
				startWink = true;
				winkCompent.GetComponent<UISprite>().enabled = false;
			}
			duration += Time.deltaTime;
		}
		
	}
}
