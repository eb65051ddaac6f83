/*
 * Shows the shared user's diamonds (type 0) or tickets (type 1). Awake registers for "consume"
 * through MediatorCreate, and each such notification redraws the count, switching type first if
 * the body carries one. toBuyDiamond opens the strength purchase for diamonds, or the rank list
 * and shop for tickets.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using PureMVC.Patterns;
using PureMVC.Interfaces;

public class PearlsScript : MonoBehaviour,IPanel {
	
	public UILabel pearlsNum;
	public UISprite tagSprite;
	
	private User user;
	
	public int type;//0: diamonds 1:tickets

	private IList<string> list = new List<string>();
	
	public void reset(){
		// The user is fetched again on every reset, so the shown count matches the proxy's current
		// user.
		user = ((MainData)MainFacade.instance.RetrieveProxy("gamedata_proxy")).user;
		if (type == 0) {
			pearlsNum.text = user.diamonds.ToString();
			tagSprite.spriteName = "diamonds";
		} else if(type == 1) {
			pearlsNum.text = user.tickets.ToString();
			tagSprite.spriteName = "tickets";
		}
	}
	
	

	// Use this for initialization
	void Awake () {
		list.Add("consume");
		new MediatorCreate (this);
	}
	
	private void toBuyDiamond(){
		if (type == 0) {
			MainFacade.instance.SendNotification("buy_strength",true);
		}else if(type == 1){
			Facade.Instance.SendNotification("rank_list",true);
			Facade.Instance.SendNotification("shop_panel",new object[]{false});
		}
	}
	
	public void receiveNotice (INotification notification)
	{
		switch (notification.Name) {
		case "consume":
			if(notification.Body!=null){
				// The body is unboxed straight to int, so a body of any other type throws here.
				type = (int)notification.Body;
			}
			
			this.reset();
			break;
		}
	}
	
	public IList<string> noticeList ()
	{
		return list;
	}


}
