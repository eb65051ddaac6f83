using UnityEngine;

/// <summary>
/// 海星眨眼
/// </summary>
public class StarFishWink : MonoBehaviour {

	//眨眼图片
	private UISprite faceMcb;
    public string eyes_type;
	
	void Start () {
		//获得图片
		faceMcb = this.GetComponent<UISprite>();
		randomWink();
	}

	void randomWink(){
		//随机0 - 2秒钟的时间 调用普通
		Invoke ("toNormal" , Random.Range(0 , 3));
	}

	void toWink(){
		//切换动画 - 1
        faceMcb.spriteName = eyes_type + SymbolNameConstans.STAR_WINK[Random.Range(0, 3)];

		//随机0 - 2秒钟的时间 调用普通
		Invoke ("toNormal" , Random.Range(0 , 3));	
	}

	void toNormal(){
		//切换动画 - 普通
		faceMcb.spriteName = string.Empty;

		//0.1秒后调用开始眨眼
		Invoke ("toWink" , 0.1f);
	}
}
