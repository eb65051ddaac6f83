/*
 * Ends a game whose notification body is a ScoreStatis. It stops music, blocks input, clears the
 * GameMain flags, stops the camera and removes InGameUI. After a 1.0 delay it opens Settlement and
 * hands it the stored score.
 */
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using LitJson;
using com.almetor.core;

public class GameOverCommand : SimpleCommand
{
	private ScoreStatis scoreStatis;
	private GameObject settlement;

	public override void Execute (INotification notification)
	{
		GameMain.musicClip.Stop();//音乐停止
		UILayer.addPanel ("prefabs/NoClick");
		GameMain.isUseReturnBtn = false;
		GameMain.isFinger = false;
		GameMain.isStart = false;//暂停Update更新
		CameraData.stop();
		UILayer.removePanel ("InGameUI");
		// Kept in a field because callBackSettlement runs later, from the delayed gameOver, and
		// must still see this value.
		scoreStatis = (ScoreStatis)notification.Body;   
		DelayInvoke.call (new Invokee (gameOver), 1.0f, "gameOver");
		System.GC.Collect();

	}

	private void gameOver ()
	{
		UILayer.addPanel ("prefabs/Settlement", callBackSettlement);
		// BlackBoard must already be registered in dicPanels, since it is indexed directly.
		UILayer.dicPanels["BlackBoard"].SetActive(true);
	}

	private void callBackSettlement (GameObject go)
	{
		settlement = go;
		settlement.GetComponent<SettlementScript>().scoreStatis = scoreStatis;
		User user = ((MainData)MainFacade.instance.RetrieveProxy ("gamedata_proxy")).user;
			settlement.SetActive(true);
	}

	private void callBackRewardBox (string json)
	{
		MainFacade.instance.SendNotification("connection_panel", false);
		PlayerPrefs.SetInt ("package", 1);
		EncapsulateUserItems.retrieveUserItems (json);
		settlement.SetActive (true);
	}

}
