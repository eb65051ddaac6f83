/*
 * Shows the daily sign-in panel in place of Pearls and ShopPanel, or removes it and sends consume,
 * depending on a boolean body.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;

public class DailySignInPanelCommand : SimpleCommand
{
	public override void Execute(INotification notification)
	{
		bool isShow = (bool)notification.Body;

		if(isShow)
		{
			UILayer.addPanel("prefabs/DailySignInPanel");
			UILayer.removePanel("Pearls");
			UILayer.removePanel("ShopPanel");
		}
		else
		{
			UILayer.removePanel("DailySignInPanel");

			MainFacade.instance.SendNotification("consume");
		}
	}
}
