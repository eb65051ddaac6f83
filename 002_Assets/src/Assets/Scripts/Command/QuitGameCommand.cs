/*
 * Copies the bool body into GameMain.isPause. True adds QuitPanel. False plays the reverse
 * animation on its Panel child and removes the panel after 0.2.
 */
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using com.almetor.core;

public class QuitGameCommand : SimpleCommand
{
	public override void Execute ( INotification notification )
	{
		bool flag = (bool)notification.Body;
		GameMain.isPause = flag;
		if(flag){
			UILayer.addPanel("prefabs/QuitPanel");
		}else{
			PanelReverse.reverse(UILayer.dicPanels["QuitPanel"].transform.Find("Panel"));
			DelayInvoke.call (new Invokee (removePanel), 0.2f, "1");
		}
	}
	
	private void removePanel(){
		UILayer.removePanel("QuitPanel");
	}
}
