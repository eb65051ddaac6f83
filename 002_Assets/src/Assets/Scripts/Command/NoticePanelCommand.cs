/*
 * Closing NoticePanel also records today as signed in through PlayerPrefs.
 */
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
		// The key is the local date in yyyyMMdd form; a key already set to a non-zero value is
		// left unchanged.
		string now = System.DateTime.Now.ToString("yyyyMMdd") ;
		if(PlayerPrefs.GetInt(now) == 0){
			PlayerPrefs.SetInt(now,1);
		}
	}
}
