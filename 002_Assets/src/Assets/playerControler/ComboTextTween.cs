/*
 * Floats a combo sprite up 50 units with a cubic ease-out over 0.5 s. Meanwhile it shrinks from
 * 1.5 to 1 times scalePercent and its alpha follows the ease. After the tween, parent is destroyed
 * after _stayTime.
 */
using UnityEngine;

/// <summary>
/// 连击图片缓动
/// </summary>
public class ComboTextTween : MonoBehaviour{

	//缓动持续时间
	public float _tweenTime;
    //显示时间
    public float _stayTime;

    public float scalePercent = 1f;
    
	//初始位置
	private float _startY;
	//动画控件
	private UISprite _movieClip;

    //父对象
    public GameObject parent;

	void Start () {
        //获得初始坐标
		_startY = this.transform.localPosition.y;

		_movieClip = this.GetComponent<UISprite>();
		if(_movieClip != null){
			// The sprite starts fully opaque, until the first Update sets alpha from an ease value
			// near 0.
			_movieClip.color = new Color(1f , 1f , 1f , 1f);
		}
	}

	void Update () {
		//如果持续时间结束 则销毁
		if(_tweenTime > 1){
            if (parent != null)
            {
                Destroy(parent, _stayTime);
            }
		}else{
			// The tween time advances 2 per second, so starting from 0 it takes 0.5 s. A nonzero
			// value set in the inspector shortens it.
			_tweenTime += Time.deltaTime * 2 ;
        	Vector3 tempPostion = this.transform.localPosition;
        	tempPostion.y = _startY + easeOut(_tweenTime) * 50;
        	this.transform.localPosition = tempPostion;
        	this.transform.localScale = new Vector3(1.5f - easeOut(_tweenTime) * 0.5f , 1.5f - easeOut(_tweenTime) * 0.5f , 1.5f - easeOut(_tweenTime) * 0.5f) * scalePercent;
			if(_movieClip != null){
				_movieClip.color = new Color(1f , 1f , 1f , easeOut(_tweenTime) * 1f);
			}
		}
	}

	private float easeOut(float ratio){
		float invRatio = ratio - 1f;
		// easeOut(r) = (r-1)³ + 1, which gives 0 at r = 0, 0.875 at 0.5 and 1 at 1.
		return invRatio * invRatio * invRatio + 1;
	}
}
