/*
 * Opening StorePanel also sends loading_game false to start hiding the loading screen. Closing
 * only removes StorePanel.
 */
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class StorePanelCommand : SimpleCommand
{
	public override void Execute(INotification notification)
	{
		bool flag = (bool)notification.Body;
		if(flag){
			UILayer.addPanel("prefabs/StorePanel");
			MainFacade.instance.SendNotification ("loading_game", false);
		}else{
			UILayer.removePanel("StorePanel");
		}
	}
}
