/*
 * Starts a run in two stages. Execute shows the loading panel. After a 1.0 delay, showGame resets
 * camera, boss, game and buff data, opens GamePlay and InGameUI, removes the menu panels, hides
 * the main map and enables finger input. It then queues the music 0.5 later.
 */
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using com.almetor.core;

public class GameStartCommand : SimpleCommand
{
	int needStrength;
	public override void Execute ( INotification notification )
	{
		MainFacade.instance.SendNotification ("loading_game", true);
		DelayInvoke.call (new Invokee (showGame), 1.0f, "gameStart");
	}
	
	private void showGame ()
	{
		CameraData.stop();
		BossData.init();
		GameData.init ();
		BuffData.HP = 1;
		UILayer.addPanel ("prefabs/GamePlay");
		UILayer.addPanel ("prefabs/InGameUI", callBack);
		UILayer.dicPanels["BlackBoard"].SetActive(false);
		UILayer.removePanel("LimitGamePanel");
		UILayer.removePanel("RankList");
		UILayer.removePanel("ChooseLevels");
		UILayer.removePanel("Strength");
		UILayer.removePanel("LevelGamePanel");
		UILayer.removePanel("MainButtons");
		UILayer.removePanel("InputNicknamePanel");
		// MainMapCommand reads only element 0 when it is false, so a one-entry array removes
		// MainButtons and MainMap.
		object[] obj = new object[]{false};
		MainFacade.instance.SendNotification ("main_map", obj);//改变效果
			InGameUIScript.isInGamePlay = true;
		GameMain.reset();//重置侧栏
		GameMain.isFinger = true;//可以手指滑动
		GameMain.musicClip.Stop();
		DelayInvoke.call (new Invokee (playerMusic), 0.5f, "music");
	}
	
	private void callBack (GameObject go)
	{
		// Sent from the InGameUI callback, so change_btn follows the addPanel call for InGameUI.
		MainFacade.instance.SendNotification("change_btn"); 
	}
	
	private void playerMusic(){
		GameMain.musicClip.clip = Resources.Load("sounds/music",typeof(AudioClip)) as AudioClip;
		GameMain.musicClip.Play();
	}
}
