/*
 * A bool body adds OpenRewardBox when true and removes it when false.
 */
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class OpenRewardBoxCommand : SimpleCommand
{
	public override void Execute(INotification notification)
	{
		bool flag = (bool)notification.Body;
		if(flag){
			UILayer.addPanel("prefabs/OpenRewardBox");
		}else{
			UILayer.removePanel("OpenRewardBox");
		}
	}
}
