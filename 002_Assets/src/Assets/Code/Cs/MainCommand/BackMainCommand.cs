/*
 * Returns to the welcome screen: removes the main map panels and hides BlackBoard, adds the
 * Welcome panel, resets the play flags, and stops the current music so the menu track can start
 * half a second later.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;

public class BackMainCommand : SimpleCommand
{
	public override void Execute(INotification notification)
	{
		removeAllPanel();
		UILayer.addPanel("prefabs/Welcome");
		GameMain.isUseReturnBtn = true;
		InGameUIScript.isInGamePlay = false;
		GameData.isPassiveSkill = true;
		GameMain.musicClip.Stop();
		com.almetor.core.DelayInvoke.call(playerMusic,0.5f,"music");
	}

	private void playerMusic()
	{
		GameMain.musicClip.clip = Resources.Load("sounds/musicMenu", typeof(AudioClip)) as AudioClip;
		GameMain.musicClip.Play();
	}

	private void removeAllPanel()
	{
		UILayer.removePanel("MainMap");
		UILayer.dicPanels["BlackBoard"].SetActive(false);
		UILayer.removePanel("BlackBoardRank");
		UILayer.removePanel("Strength");
		UILayer.removePanel("Pearls");
		UILayer.removePanel("MainButtons");
	}
}
