/*
 * Fills one fish cell of a collection grid from its UserItems and handles shading and selection.
 * Awake runs setFishColInfo with whatever userItems holds at that moment, and the shadow and check
 * methods are called from outside.
 */
using UnityEngine;

public class ItemFish : MonoBehaviour {

	public UISprite fish;
	public UISprite fishCol;
	
	public UISprite num_sprite;
	public UILabel num;
	
	public GameObject UnGetFish;// 鱼图鉴开发中
	public UILabel NoFish;// 没有该鱼

	public string userId;
	public UserItems userItems;
	public GameObject isNew; // new的标志
	
	public GameObject checkMark;
	private bool _isCheck;// 标志现实的是否选中

	void Awake()
	{
		setFishColInfo();
	}

	public void setFishColInfo()
	{
		if(checkMark != null){
			// The toggle state is seeded from the check mark's current visibility, so the first
			// checkFish flips it correctly.
			_isCheck = checkMark.activeSelf;
		}

		if(userItems != null){
			
			string style = userItems.item_style;
			fish.spriteName = style;
			fish.gameObject.AddComponent<TujianAtlasCtrl>();
			fish.MakePixelPerfect();
			// The scale is applied after MakePixelPerfect, so the cell shows the sprite at half
			// its native size.
			fish.transform.localScale = new Vector3(0.5f,0.5f,0.5f);
			
			if( userItems.item_level >= 1){
				fishCol.spriteName = "u_tujian_book_goldphoto";
				fishCol.MakePixelPerfect();
			}
			
			// A nonzero fishtujian+style flag is set by the shop when a fish is first obtained. It
			// shows the new badge instead of activating the fish here.
			if(PlayerPrefs.GetInt("fishtujian"+style) != 0)
			{
				isNew.SetActive(true);
			}
			else
			{
				fish.gameObject.SetActive(true);
			}
			
			if(num != null){
				num.text = userItems.num.ToString();
				if(userItems.num == 0){
					num_sprite.spriteName = "u_tujian_geshu_0";
				}
			}
		}
		else{
			
			fish.gameObject.SetActive(false);
			UnGetFish.SetActive(true);
		}
	}

	public void setFishShadow(bool isCheck)
	{
		if(!isCheck){
			fish.color = new Color(0,0,0,1);
			// The black tint comes with a disabled collider, so the cell cannot be tapped until
			// cancelShadow runs.
			GetComponent<BoxCollider>().enabled = false;
		}
		else{
			checkMark.SetActive(true);
		}
	}
	// 取消阴影
	public void cancelShadow()
	{
		fish.color = new Color(1,1,1,1);
		GetComponent<BoxCollider>().enabled = true;
	}
	// 选择鱼
	public void checkFish()
	{
		_isCheck = !_isCheck;
		checkMark.SetActive(_isCheck);
	}

}
