/*
 * On true, it plays a random death sound, pauses tweens and music, and freezes input and the
 * camera. After 2.0 it shows Pearls and Revive over BlackBoard. On false, it blocks input with
 * NoClick and removes both panels.
 */
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using com.almetor.core;

public class RevivePanelCommand : SimpleCommand
{
	private ScoreStatis data;
	public override void Execute(INotification notification)
	{
		bool flag = (bool)notification.Body;
		if(flag){
			// Random.Range with int bounds excludes the maximum, so this picks die1 through die8.
			AudioSource aso = NGUITools.PlaySound(Resources.Load("sounds/die"+Random.Range(1, 9),typeof(AudioClip)) as AudioClip);
			aso.volume = GameMain.soundVol;
			iTween.Pause();
			GameMain.musicClip.Stop();
			GameMain.isFinger = false;
			GameMain.isStart = false;//暂停Update更新
			CameraData.stop();
			DelayInvoke.call(new Invokee(showPanel), 2.0f, "die");
		}else{
			UILayer.addPanel("prefabs/NoClick");
			UILayer.removePanel("Pearls");
			UILayer.removePanel("Revive");
			UILayer.dicPanels["BlackBoard"].SetActive(false);
        }
	}
	private void showPanel(){
		GameMain.isUseReturnBtn = true;
		UILayer.removePanel("NoClick");
		UILayer.addPanel("prefabs/Pearls",callBack);
	}
	void callBack(GameObject pearls)
	{
		pearls.GetComponent<PearlsScript>().reset();
		UILayer.addPanel("prefabs/Revive");
		UILayer.dicPanels["BlackBoard"].SetActive(true);
	}
	
}
