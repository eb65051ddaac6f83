/*
 * Each time target is set, any TweenScale already on the object is destroyed and a new 0.1 tween
 * runs from the current localScale to the new value.
 */
using UnityEngine;

public class AddScaleTo : MonoBehaviour
{
	private Vector3 targetValue;
	public Vector3 target{
		get{ return targetValue;}
		set{ 
			targetValue = value;
			toStart();
		}
	}
	
	private void toStart(){
		if(gameObject.GetComponent<TweenScale>()!=null){
			Destroy(gameObject.GetComponent<TweenScale>());
		}
		TweenScale scale = gameObject.AddComponent<TweenScale>();
		scale.from = transform.localScale;
		scale.to = targetValue;
		scale.duration = 0.1f;
		scale.Play();
	}
}
