/*
 * A bool body adds TurnTable when true and removes it when false.
 */
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class TurnTableCommand : SimpleCommand
{
	public override void Execute ( INotification notification )
	{
		bool flag = (bool)notification.Body;
		if(flag){
			UILayer.addPanel("prefabs/TurnTable");
		}else{
			UILayer.removePanel("TurnTable");
		}
	}
}
