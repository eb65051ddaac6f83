/*
 * Shows the loading screen behind a NoClick blocker, plays a sound and turns the return button
 * off. Hiding happens in stages: after 0.5, movePanel starts the label's reverse animation. After
 * a further 1.0, removePanel drops both panels and re-enables the return button.
 */
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using com.almetor.core;

public class LoadingPanelCommand : SimpleCommand
{
	public override void Execute ( INotification notification )
	{
		bool flag = (bool)notification.Body;
		if(flag){
			UILayer.addPanel("prefabs/NoClick");
			UILayer.addPanel("prefabs/LoadingPanel");
			AudioSource aso = NGUITools.PlaySound(Resources.Load("sounds/loading",typeof(AudioClip)) as AudioClip);
			aso.volume = GameMain.soundVol;
			GameMain.isUseReturnBtn = false;
		}else{
			// A hide request when no LoadingPanel exists does nothing.
			if(UILayer.dicPanels.ContainsKey("LoadingPanel")){
				DelayInvoke.call (new Invokee (movePanel), 0.5f, "1");
			}
		}
	}
	
	private void removePanel(){
		GameMain.isUseReturnBtn = true;
		UILayer.removePanel("NoClick");
		UILayer.removePanel("LoadingPanel");
	}
	
	private void movePanel(){
		GameObject loadingPanel = UILayer.dicPanels["LoadingPanel"];
		LoadingLabelAni script = loadingPanel.GetComponent<LoadingLabelAni>();
		script.reverse();
		DelayInvoke.call (new Invokee (removePanel), 1.0f, "1");
	}
}
