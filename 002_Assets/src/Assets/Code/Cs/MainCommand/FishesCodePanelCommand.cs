/*
 * Adds or removes the fishes code panel depending on the boolean notification body.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;

public class FishesCodePanelCommand : SimpleCommand
{
	public override void Execute(INotification notification)
	{
		bool isShow = (bool)notification.Body;

		if(isShow)
		{
			UILayer.addPanel("prefabs/FishesCodePanel");
		}
		else
		{
			UILayer.removePanel("FishesCodePanel");
		}
	}
}
