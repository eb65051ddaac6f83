/*
 * Opening LanguagePanel also sends game_pause false when SetPanel exists, which closes SetPanel.
 * Closing removes LanguagePanel and Welcome, then sends game_init after a 0.5 delay.
 */
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using com.almetor.core;

public class LanguagePanelCommand : SimpleCommand
{
	public override void Execute(INotification notification)
	{
		bool flag = (bool)notification.Body;
		if(flag){
			UILayer.addPanel("prefabs/LanguagePanel");
			if(UILayer.dicPanels.ContainsKey("SetPanel"))
				MainFacade.instance.SendNotification("game_pause", false);
		}else{
			UILayer.removePanel("LanguagePanel");
			UILayer.removePanel("Welcome");
			DelayInvoke.call (new Invokee (invokeCall), 0.5f, "reset");
		}
	}
	
	void invokeCall ()
	{
		MainFacade.instance.SendNotification("game_init");
	}
}
