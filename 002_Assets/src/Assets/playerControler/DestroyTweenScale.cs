using UnityEngine;

/// <summary>
/// 销毁动画
/// </summary>
public class DestroyTweenScale : MonoBehaviour {

	/**
	 * 销毁动画
	 * */
	public void destoryTween(){
		// Removes only the TweenScale; the object and its current scale stay.
		Destroy(GetComponent<TweenScale>());
	}
}
