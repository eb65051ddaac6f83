using UnityEngine;

using PureMVC.Patterns;
using PureMVC.Interfaces;


public class BuyPanelObj : MonoBehaviour{
	//tweenposition
	public TweenPosition tp;
	
	//about main information
	public UILabel wareInfo;
	public UILabel wareTitle;
	
	//show self
	public void show(string info,string title){
		gameObject.SetActive (true);
		wareInfo.text = info;
		wareTitle.text = title;
		this.tp.Play ();
	}
	
	//hidden self
	public void hidden(){
		gameObject.SetActive (false);
		this.tp.ResetToBeginning ();
	}
	
}

public class GiftBagObj : MonoBehaviour{
	//id . no matter
	public int giftId;
	
	//gitbag price
	public UILabel price;
	
	//gitbag sprite
	public UISprite giftBagSprite;
	//gitbag title
	public UILabel title;
	//gitbag info
	public UILabel giftInfo;
	//gitbag discount object
	public GameObject discountObj;
	//gitbag discount price
	public UILabel discount;
	//currency sprite
	public UISprite currencySprite;
	
	//check box
	public GameObject check;
}
