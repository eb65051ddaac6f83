/*
 * Gives each wave a random target scale of toScale ± rangeScale. With a TweenScale it ping-pongs
 * to that scale over 2 seconds after a 0.1 to 1 second delay; without one, it just sets the scale
 * on all three axes.
 */
using UnityEngine;

public class WaveView : MonoBehaviour {

	private float phase;
	public float rangeScale;
	public float toScale;
	private TweenScale ts;
	
	void Awake()
	{
		ts = gameObject.GetComponent<TweenScale>();

		float tempScale = UnityEngine.Random.Range(-rangeScale, rangeScale) + toScale;
		if(ts != null)
		{
			ts.to = new Vector3(tempScale, tempScale, 1);
			ts.duration = 2.0f;
			ts.delay = UnityEngine.Random.Range(0.1f, 1.0f);
			ts.style = UITweener.Style.PingPong;
			ts.enabled = true;
		} else{
			gameObject.transform.localScale = new Vector3(tempScale, tempScale, tempScale);
		}
	}
}
