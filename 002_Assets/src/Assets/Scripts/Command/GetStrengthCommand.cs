/*
 * A bool body adds or removes GetStrengthPanel together with BlackBoardRank, so the two panels
 * always appear and disappear as a pair.
 */
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class GetStrengthCommand : SimpleCommand
{
	public override void Execute ( INotification notification )
	{
		bool flag = (bool)notification.Body;
		if(flag){
			UILayer.addPanel("prefabs/GetStrengthPanel");
			UILayer.addPanel("prefabs/BlackBoardRank");
		}else{
			UILayer.removePanel("GetStrengthPanel");
			UILayer.removePanel("BlackBoardRank");
		}
	}
}
