/*
 * Shows the connection panel through addPanelSyn or removes it, depending on a boolean body.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;

public class ConnectionPanelCommand : SimpleCommand
{
	public override void Execute(INotification notification)
	{
		bool isShow = (bool)notification.Body;

		if(isShow)
		{
			UILayer.addPanelSyn("prefabs/ConnectionPanel");
		}
		else
		{
			UILayer.removePanel("ConnectionPanel");
		}
	}
}
