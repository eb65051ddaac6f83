using UnityEngine;

using PureMVC.Patterns;
using PureMVC.Interfaces;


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
