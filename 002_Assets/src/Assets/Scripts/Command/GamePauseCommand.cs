/*
 * Toggles the pause settings panel from a bool body. True pauses iTween during play, shows or
 * creates SetPanel and BlackBoard, and sets isPause. False plays SetPanel's reverse animation and
 * hides both panels after a 0.2 delay.
 */
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using com.almetor.core;

public class GamePauseCommand : SimpleCommand
{
	public override void Execute (PureMVC.Interfaces.INotification notification)
	{
		bool flag = (bool)notification.Body;
		Debug.Log("setPanel");
		GameMain.isFinger = false;
		if(flag){
			if(UILayer.dicPanels.ContainsKey("GamePlay")){
				iTween.Pause();
			}
			if(UILayer.dicPanels.ContainsKey("SetPanel")){
				UILayer.dicPanels["SetPanel"].SetActive(true);
			}else{
				UILayer.addPanelSyn("prefabs/SetPanel");
			}
			if(UILayer.dicPanels.ContainsKey("BlackBoard")){
				UILayer.dicPanels["BlackBoard"].SetActive(true);
			}else{
				UILayer.dicPanels["BlackBoard"].SetActive(true);
			}
			GameMain.isPause = true;
		}else{
			if(UILayer.dicPanels.ContainsKey("GamePlay")){
				UILayer.addPanel ("prefabs/NoClick");
				GameMain.isUseReturnBtn = false;
				MainFacade.instance.SendNotification ("to_revive",false);
			}
			// SetPanel must already be in dicPanels here. Hiding waits 0.2 after the reverse
			// animation starts.
			PanelReverse.reverse(UILayer.dicPanels["SetPanel"].transform.GetChild(0));
			DelayInvoke.call (new Invokee (delayRemovePanel), 0.2f, "1");
		}
	}
	
	/// <summary>
	/// Hides the panels rather than removing them, so the next pause reuses SetPanel through the
	/// ContainsKey branch above.
	/// </summary>
	void delayRemovePanel ()
	{
		UILayer.dicPanels["SetPanel"].SetActive(false);
		UILayer.dicPanels["BlackBoard"].SetActive(false);
	}
	
}
