/*
 * Opening RankList clears GamePlay, Settlement, InGameStatis and InGameUI and shows BlackBoard.
 * Closing removes RankList and hides BlackBoard again.
 */
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class RankListCommand : SimpleCommand
{
	public override void Execute ( INotification notification )
	{
		bool flag = (bool)notification.Body;
		if(flag){
			UILayer.removePanel("GamePlay");
			UILayer.removePanel("Settlement");
			UILayer.removePanel("InGameStatis");
			UILayer.removePanel("InGameUI");
			UILayer.addPanel("prefabs/RankList");
			UILayer.dicPanels["BlackBoard"].SetActive(true);
		}else{
			UILayer.removePanel("RankList");
			UILayer.dicPanels["BlackBoard"].SetActive(false);
		}
	}
}
