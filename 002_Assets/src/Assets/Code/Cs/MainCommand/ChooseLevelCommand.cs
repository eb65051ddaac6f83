/*
 * Leaves the game screens: it sends loading_game true, saves the body, and two seconds later
 * clears the in-game and map panels. It then either restarts the menu music and sends main_map
 * with callBack, or sends store_panel, chosen by the saved isNewPlayer value. callBack opens
 * LevelGamePanel one more second later, and only when the saved body was non-null.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;

public class ChooseLevelCommand : SimpleCommand
{
	/// <summary>
	/// Saved here for callBack, which runs after Execute has returned.
	/// </summary>
	private object body;
	private UILayer.CallBack _callBack;

	public override void Execute(INotification notification)
	{

		MainFacade.instance.SendNotification("loading_game",true);
		body = notification.Body;

		com.almetor.core.DelayInvoke.call(delayShowAll,2f,"delayShowAll");
		// Set after the delay is scheduled, which still works because delayShowAll reads _callBack
		// only when it fires.
		_callBack = callBack;
	}

	/// <summary>
	/// Delaies the show all.
	/// </summary>
	private void delayShowAll()
	{
		UILayer.removePanel ("GamePlay");
		UILayer.removePanel ("Settlement");
		UILayer.removePanel ("InGameStatis");
		UILayer.dicPanels ["SetPanel"].SetActive (false);
		
		if (!UILayer.dicPanels.ContainsKey ("RankList")) { 
			UILayer.dicPanels ["BlackBoard"].SetActive (false); 
		}
		
		UILayer.removePanel ("LevelGamePanel");
		UILayer.removePanel ("InGameUI");
		UILayer.removePanel ("PassLevel");
		UILayer.removePanel ("TujianPanel");
		UILayer.removePanel ("ChooseProp");
		UILayer.removePanel ("MainMap");
		UILayer.dicPanels ["BlackBoard"].SetActive (false);
		UILayer.removePanel ("BlackBoardRank");
		UILayer.removePanel ("Strength");
		UILayer.removePanel ("Pearls");
		UILayer.removePanel ("MainButtons");
		InGameUIScript.isInGamePlay = false;

		if(PlayerPrefs.GetInt("isNewPlayer")==1)
		{
			GameMain.musicClip.Stop();
			com.almetor.core.DelayInvoke.call(playerMusic,0.5f,"music");
			// A saved value of 1 sets isNewPlayer to false; any other value sets it to true.
			GameData.isNewPlayer = false;
			object[] obj_arr = new object[2];
			obj_arr[0] = true;
			obj_arr[1] = _callBack;
			MainFacade.instance.SendNotification("main_map",obj_arr);
		}
		else
		{
			GameData.isNewPlayer = true;
			MainFacade.instance.SendNotification("store_panel", true);
		}
	}

	private void callBack(GameObject go)
	{
		GameObject panel=UILayer.dicPanels["MainMap"];
		MainMapScript panelScript=panel.GetComponent<MainMapScript>();
	
		// With a null body nothing further happens; the checks below only return.
		if (body != null)
		{
			com.almetor.core.DelayInvoke.call(delayShowPanel,1f,"LevelGamePanel");
		}
		else
		{
			
			if (GameData.gameModelLimit)
				return;
			if (GameData.currentGameLevel == 0)
			{
				return;
			}
		}
	}

	private void delayShowPanel()
	{
		UILayer.removePanel("NoClick");
		GameMain.isUseReturnBtn = true;
		MainFacade.instance.SendNotification("loading_game",false);
		UILayer.addPanel("prefabs/LevelGamePanel");
		UILayer.dicPanels["BlackBoard"].SetActive(true);
	}

	private void playerMusic()
	{
		GameMain.musicClip.clip = Resources.Load("sounds/musicMenu", typeof(AudioClip)) as AudioClip;
		
		GameMain.musicClip.Play();
	}
}
