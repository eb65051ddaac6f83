/*
 * Drifts the object around a box. Each frame it moves by its current velocity, and when its local
 * position reaches a bound it picks a new random speed on that axis that points back inside.
 */
using UnityEngine;

public class RandomPath : MonoBehaviour {
	
	public float minWidth;
	public float minHeight;
	
	public float maxWidth;
	public float maxHeigth;
	
	private float speedX;
	private float speedY;
	private float randomXMin = 0.15f;
	private float randomXMax = 0.3f;
	private float randomYMin = 0.15f;
	private float randomYMax = 0.3f;
	public bool isMove = true;
	
	void Start () {
		speedX = UnityEngine.Random.Range(randomXMin, randomXMax);
		// Range with negated limits gives a value between -0.3 and -0.15, so the object starts
		// moving right and down.
		speedY = UnityEngine.Random.Range(-randomYMin, -randomYMax);
	}
	
	void Update () {
		if(!GameMain.isPause && GameMain.isStart && isMove){
			transform.Translate(new Vector3(speedX * Time.deltaTime, speedY * Time.deltaTime, 0));	
			if(transform.localPosition.x <= minWidth)
			{
				speedX = UnityEngine.Random.Range(randomXMin, randomXMax);
			}
			else if(transform.localPosition.x >= maxWidth)
			{
				speedX = UnityEngine.Random.Range(-randomXMin, -randomXMax);
			}
			
			// X and Y are checked separately, so hitting a corner turns both speeds in the same
			// frame.
			if(transform.localPosition.y <=minHeight)
			{
				speedY = UnityEngine.Random.Range(randomYMin, randomYMax);
			}
			else if(transform.localPosition.y >= maxHeigth)
			{
				speedY = UnityEngine.Random.Range(-randomYMin, -randomYMax);
			}
		}
	}
}
