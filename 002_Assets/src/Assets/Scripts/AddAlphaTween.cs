/*
 * Fades a GameObject's alpha with an NGUI TweenAlpha added at runtime. The add method sets up and
 * plays the tween, and onFinished removes the host object.
 */
using UnityEngine;
using System.Collections.Generic;

public class AddAlphaTween : MonoBehaviour
{
	public static void add(GameObject obj, float time, float from, float to){
		TweenAlpha alpha = obj.AddComponent<TweenAlpha>();
		alpha.from = from;
		alpha.to = to;
		alpha.duration = time;
		alpha.Play();
		EventDelegate eventDelegate = new EventDelegate();
		List<EventDelegate> list = new List<EventDelegate>();
		eventDelegate.methodName = "onFinished";
		list.Add(eventDelegate);
		alpha.onFinished = list;
		alpha.Play();
	}
	/// <summary>
	/// Destroys the whole GameObject this component sits on, not only this component.
	/// </summary>
	void onFinished(){
		Destroy(gameObject);
	}
}
