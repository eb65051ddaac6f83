/*
 * Backs the main button bar. Each handler opens a panel by sending a named notice. Awake registers
 * the panel for tujian_loaded and tujian_click, hides the turntable button and refreshes every
 * button's new marker. Opening the Tujian panel clears its "tujian" PlayerPrefs flag and sets
 * linkTujian, which later stops tujian_loaded from opening breeding. The community handler shows a
 * connection panel first and creates the community script half a second later.
 */
using UnityEngine;
using System.Collections;
using PureMVC.Interfaces;

using System.Collections.Generic;


public class MainButtonsScript : MonoBehaviour , IPanel
{
	
	public GameObject turnTableBtn;
	

	private List<string> list = new List<string>();
	
	private bool linkTujian = false;

	public MapButton[] mainButtons;

	void Awake()
	{
		list.Add("tujian_loaded");
		list.Add("tujian_click");
		new MediatorCreate(this);

		this.turnTableBtn.SetActive(false);
		
		for (int i = 0; i < mainButtons.Length; i++) 
		{
			mainButtons[i].changeNew(mainButtons[i]._label);
		}
	}

	void Start()
	{
		// Only sets GameData.isNotice to true; no notice panel is opened here.
		if(!GameData.isNotice)
		{
			GameData.isNotice = true;
		}
	}
	
	void getNotice()
	{
		MainFacade.instance.SendNotification("notice_panel", true);
	}

	public void tujian()
	{
		linkTujian = true;
		PlayerPrefs.SetInt("tujian", 0);
		mainButtons[0].changeNew("tujian");
		MainFacade.instance.SendNotification("tujian_panel", true);
	}
	
	void shop()
	{
		MainFacade.instance.SendNotification("buy_strength", true);
	}
	
	void community()
	{
		UILayer.addPanel("prefabs/ConnectionPanel");
		Invoke("delayCommunity", 0.5f);
	}
	private void delayCommunity()
	{
		com.almetor.core.MonoBehaviorFactory.getInstance<LinkCommunityScript>();
	}
	void signIn()
	{
		MainFacade.instance.SendNotification("sign_in_panel", true);
	}
	
	void toFishCode()
	{
		MainFacade.instance.SendNotification("fishescodes_panel", true);
	}

	public void gift()
	{
		MainFacade.instance.SendNotification("shop_panel", new object[]{true, 0});
	}
	
	void package()
	{
		MainFacade.instance.SendNotification("prop_panel", new object[]{true});
	}

	public void breed()
	{
		MainFacade.instance.SendNotification("breeding", true);
	}

	public void turnTable()
	{
		MainFacade.instance.SendNotification("turn_table", true);
	}
	
	void notice()
	{
		getNotice();
	}

	void IPanel.receiveNotice (INotification notification)
	{
		switch (notification.Name)
		{
		case "tujian_loaded":
			if(!linkTujian)
			{
				MainFacade.instance.SendNotification("breeding", true);
			}
			break;
		case "tujian_click":
			mainButtons[0].changeNew("tujian");
			break;
		}
	}

	IList<string> IPanel.noticeList ()
	{
		return list;
	}
}
