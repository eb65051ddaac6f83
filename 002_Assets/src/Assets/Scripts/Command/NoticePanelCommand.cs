using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class NoticePanelCommand : SimpleCommand
{
	public override void Execute ( INotification notification )
	{
		bool flag = (bool)notification.Body;
		if(flag){
			UILayer.addPanel("prefabs/NoticePanel");
		}else{
			autoSignIn();
			UILayer.removePanel("NoticePanel");
		}
	}
	
	private void autoSignIn(){
		System.DateTime dateTime = System.DateTime.Now;
		string now = dateTime.ToString("yyyyMMdd") ;
		if(PlayerPrefs.GetInt(now) == 0){
			PlayerPrefs.SetInt(now,1);
		}
	}
}
