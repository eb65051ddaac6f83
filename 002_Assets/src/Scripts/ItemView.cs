/*
 * Holds an item's sprites and type strings; ItemCtrl.initFish fills them in and BotColliderCtrl
 * reads them.
 */
using UnityEngine;

public class ItemView : MonoBehaviour {
	public UISprite face;
	public UISprite style;

	public string itemType;
	public string fishType;
	public string fishId;


	void Awake () {
	}

}
