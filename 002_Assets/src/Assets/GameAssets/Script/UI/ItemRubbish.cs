/*
 * Fills one rubbish cell of a collection grid from its UserItems. This happens in Start, so a
 * userItems value assigned right after instantiation is still seen. Shading and selection work
 * like the fish cell.
 */
using UnityEngine;

public class ItemRubbish : MonoBehaviour {

	public UISprite rubbish;// 垃圾
	public GameObject unGetRubbish;// 垃圾图鉴开发中

	public UILabel num;
	public UISprite num_sprite;// 颜色表示是否为0

	public UserItems userItems;// 垃圾信息
	public int rubbishId;// 垃圾ID

	private bool ischeck;
	public GameObject checkMark;// 选中垃圾的时候的标志
	
	void Start() {
		if(userItems != null) {
			rubbish.gameObject.SetActive(true);
			rubbish.spriteName = userItems.item_style;
			rubbish.MakePixelPerfect();
			num.text = userItems.num.ToString();
			// A count of zero swaps the count badge for the zero-style sprite.
			if(userItems.num == 0){
				num_sprite.spriteName = "u_tujian_geshu_0";
			}
			rubbish.transform.localScale = new Vector3(2f/3,2f/3,2f/3);
		}
		else{
			unGetRubbish.SetActive(true);
		}
	}
	
	public void setRubShadow(bool isCheck){
		if(!isCheck){
			rubbish.color = new Color(0,0,0,1);
			// The black tint comes with a disabled collider, so a shaded cell cannot be selected
			// until cancelShadow runs.
			GetComponent<BoxCollider>().enabled = false;
		}
		else{
			checkMark.SetActive(true);
		}
	}
	// 取消阴影
	public void cancelShadow()
	{
		rubbish.color = new Color(1,1,1,1);
		GetComponent<BoxCollider>().enabled = true;
	}
	// 选择垃圾
	public void checkRubbish()
	{
		ischeck = !ischeck;
		checkMark.SetActive(ischeck);
	}
}
