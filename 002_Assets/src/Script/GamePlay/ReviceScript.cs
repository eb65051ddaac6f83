/*
 * Offers a revive after the player fails. Awake takes the shared user, registers for "revive_buy"
 * through MediatorCreate and shows either the revive item count (props key 6) or the diamond
 * price. revive spends diamonds, doubles the price, saves the user and sends to_revive. close
 * either ends the game or switches to the refuse buttons.
 */
using UnityEngine;
using System.Collections;

using PureMVC.Patterns;
using PureMVC.Interfaces;
using System.Collections.Generic;
using SimpleJSON;
using LitJson;

public class ReviceScript : MonoBehaviour,IPanel {
	private User user;
	
	public UILabel title;
	
	public UILabel labelTimes;
	
	public UILabel priceNum;
	
	public GameObject refuseBtns;
	public GameObject chooseBtns;
	
	/// <summary>
	/// processTimes assigns this only when key 6 exists, so otherwise it keeps its earlier value,
	/// starting at 0.
	/// </summary>
	private int times;

	private IList<string> list = new List<string>();

	void Awake () {
		user = ((MainData)MainFacade.instance.RetrieveProxy("gamedata_proxy")).user;
		list.Add("revive_buy");
		new MediatorCreate(this);
		this.processTimes ();
	}
	
	private void processTimes(){
		
		if (EncapsulateUserItems.propsDic.ContainsKey (6)) {
			times = EncapsulateUserItems.propsDic[6];
		}
		
		// A count of 0 shows the diamond price instead of the item count.
		if (times != 0) {
			labelTimes.text = times.ToString();
			labelTimes.gameObject.SetActive(true);
		}else{
			//显示砖石
			this.priceNum.text = GameData.revive_price.ToString();
			priceNum.gameObject.SetActive(true);
		}
	}

	public void close(){
		
		if (GameData.gameModelLimit) {
			MainFacade.instance.SendNotification("game_over",GameData.scoreStatis);
			MainFacade.instance.SendNotification("revice_panel",false);
		}else{
			this.refuseBtns.SetActive(true);
			this.chooseBtns.SetActive(false);
			title.text = I18N.text(5041);
			priceNum.gameObject.SetActive(false);
		}
	}

	public void homePage(){
		MainFacade.instance.SendNotification("revice_panel",false);
		
		MainFacade.instance.SendNotification("choose_level");
	}
	
	public void replay(){

		MainFacade.instance.SendNotification("revice_panel",false);
		
		MainFacade.instance.SendNotification("game_replay");
	}
	
	
	
	//revive, for diamonds 
	private void revive(){
		
		user = ((MainData)MainFacade.instance.RetrieveProxy("gamedata_proxy")).user;

		
		int diamonds = user.diamonds;
		// With 30 diamonds and a price of 50, the out panel opens with text 1003 and the method
		// returns before the music and the "consume" notification.
		if (diamonds < GameData.revive_price) {
			MainFacade.instance.SendNotification("out_panel",I18N.text(1003));
			return;
		}else{
			// The purchase event is only recorded outside the Windows and macOS editors.
			if (Application.platform != RuntimePlatform.WindowsEditor && Application.platform != RuntimePlatform.OSXEditor) {
				TDGAItem.OnPurchase("复活",1,GameData.revive_price);	
			}
			
			
			this.callbackUser();
		}
		
		GameMain.musicClip.PlayDelayed (0.5f);
		
		//post
		MainFacade.instance.SendNotification("consume");
	}
	
	private void callbackUser(){
		
		user.diamonds -= GameData.revive_price;
		
		
		// GameData.revive_price is set on the type, so each revive doubles it for later panels:
		// 50, then 100, then 200.
		GameData.revive_price *= 2;
		PlayerPrefs.SetString ("user", JsonMapper.ToJson (user));
		
		MainFacade.instance.SendNotification("revice_panel",false);
		
		MainFacade.instance.SendNotification("to_revive",true);
	}

	//go to  buy panel
	private void get(){
		
		MainFacade.instance.SendNotification("buy_strength",true);
		
	}
	
	/// <summary>
	/// Handles the server reply for using a revive item: the string "error" or an "error" field
	/// sends connection_break; otherwise one item is counted off, the items are reloaded and the
	/// revive starts.
	/// </summary>
	private void callbackRevive(string json){
		MainFacade.instance.SendNotification ("connection_panel", false);
		if (json.Equals("error")) {
			MainFacade.instance.SendNotification("connection_break");
		}else{
			
			JSONNode reviveUserItems = JSON.Parse(json);
			if(reviveUserItems["error"].Equals("error")){
				MainFacade.instance.SendNotification("connection_break");
			}else{
				JSONNode userItems =  JSON.Parse(json);
				this.times=times-1;
				labelTimes.text = this.times.ToString();
				EncapsulateUserItems.retrieveUserItems (userItems["userItem"]);
				
				MainFacade.instance.SendNotification("revice_panel",false);
				
				MainFacade.instance.SendNotification("to_revive",true);
				
				
				GameMain.musicClip.PlayDelayed (0.5f);
			}
		}
	}

	public void receiveNotice (INotification notification)
	{
		switch (notification.Name) {
		case "revive_buy":
			this.processTimes();
			break;
		}
	}
	
	public IList<string> noticeList ()
	{
		return list;
	}


}
