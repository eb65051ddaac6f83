/*
 * A bool body adds SweepOver when true and removes it when false.
 */
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class SweepOverCommand : SimpleCommand
{
	public override void Execute ( INotification notification )
	{
		bool flag = (bool)notification.Body;
		if(flag){
			UILayer.addPanel("prefabs/SweepOver");
		}else{
			UILayer.removePanel("SweepOver");
		}
	}
}
