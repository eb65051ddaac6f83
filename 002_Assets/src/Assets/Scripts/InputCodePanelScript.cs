/*
 * Redeems a fish code. get shows the connection panel and sends the typed code with the user id.
 * callBack then either shows a code-error message, or rebuilds the user and the items from the
 * reply, turns its item fields into UserItems entries and swaps the info view for the bottle
 * panel. openBottle later stops the bottle animation, reveals its first child and sends one
 * get_fish_panel notice for each stored entry.
 */
using System.Collections.Generic;
using SimpleJSON;
using UnityEngine;
using System;
using System.Security.Cryptography;
using com.almetor.core;

public class InputCodePanelScript : MonoBehaviour
{
	public UIInput inputInfo;

	public GameObject info;
	
	public GameObject bottle;
	
	public GameObject bottlePanel;
	
	public GameObject clickLabel;
	
	private int fishNo;

	private User user;
	
	private List<UserItems> userItemList = new List<UserItems>();
	
	void Awake()
	{
		MainData mainData = (MainData) MainFacade.instance.RetrieveProxy("gamedata_proxy");
		this.user = mainData.user;
	}
	
	void get()
	{
		string code = this.inputInfo.value;

		MainFacade.instance.SendNotification("connection_panel", true);	

		HttpResponse.sendByJava("fishes/getFish.html", callBack, "code=" + code, "userId=" + this.user.user_id);
	}
	
	private void callBack(string json)
	{
		// Hidden before the reply is parsed, so the connection panel closes for both error and
		// success replies.
		MainFacade.instance.SendNotification("connection_panel", false);

		bool codeError;
		JSONNode Jsonnode = JSON.Parse(json);
		codeError = Jsonnode["codeError"].AsBool;
		if(codeError)
		{
			MainFacade.instance.SendNotification("out_panel", I18N.text(1134));
		}
		else
		{
			MainFacade.instance.SendNotification("prop_panel", new object[]{false} );

			GameMain.isUseReturnBtn = false;
		
			JSONNode jsonNode = JSON.Parse(json);
			JSONNode fishCode = jsonNode["fishCode"];
			Debug.Log("fishCode.json - > " + json);
			EncapsulateUserItems.init(jsonNode);
			this.user = EncapsulateUser.encapsulation(jsonNode);
			MainFacade.instance.SendNotification("consume");

			// item_type, num, style and item_level are parallel comma-separated lists, and entry i
			// reads the i-th part of each. With two parts in item_type, every other field needs at
			// least two parts.
			string[] itemType = fishCode["item_type"].Value.Split(',');
			
			
			string[] num = fishCode["num"].Value.Split(',');
			string[] style = fishCode["style"].Value.Split(',');
			string[] itemLevel = fishCode["item_level"].Value.Split(',');
			
			for (int i = 0; i < itemType.Length; i++)
			{
				UserItems ui = new UserItems();

				int type = int.Parse(itemType[i]);
				
				// For fish, style is an index into LevelArrayJson.allTujian and that entry's style
				// is stored; only fish read item_level. Rubbish gets a "laji_" prefix, and other
				// types keep the raw part.
				if (type == UserItemType.FISH)
				{
					ui.item_style = LevelArrayJson.allTujian[int.Parse(style[i])].style;
					ui.item_level = int.Parse(itemLevel[i]);
				}
				else if (type == UserItemType.RUBBISH)
				{
					ui.item_style = "laji_" + style[i];
				}
				else
				{
					ui.item_style = style[i];
				}

				ui.num = int.Parse(num[i]);
				ui.item_type = type;
				this.userItemList.Add(ui);
			}
			
			this.info.SetActive(false);
			
			this.bottlePanel.SetActive(true);
		}
	}
	
	private void openBottle(GameObject go)
	{
		GameMain.isUseReturnBtn = true;
		
		clickLabel.SetActive(false);
		go.GetComponent<BoxCollider>().enabled = false;
		bottle.GetComponent<Animator>().enabled = false;
		this.bottle.transform.localRotation = new Quaternion(0, 0, 0, 0);
		this.bottle.transform.GetChild(0).gameObject.SetActive(true);
		for (int i = 0; i < this.userItemList.Count; i++)
		{
			object[] notice = {true, this.userItemList[i]};
			// Only the last notice carries "run", so it is sent once, after every item has gone
			// out.
			if(i == this.userItemList.Count - 1)
			{
				MainFacade.instance.SendNotification("get_fish_panel", notice, "run");
			}
			else
			{
				MainFacade.instance.SendNotification("get_fish_panel", notice);
			}
		}
		bottlePanel.SetActive(false);
	}
	
	private void link()
	{
		MonoBehaviorFactory.getInstance<LinkCommunityScript>();
	}
	
	private void closeLoading()
	{
		MainFacade.instance.SendNotification("connection_panel", false);
	}
	
	private void close()
	{
		MainFacade.instance.SendNotification("input_code", false);
	}
}
