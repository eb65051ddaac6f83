/*
 * Shows the panel for GameData.currentGameLevel. 0.2 s after Awake it splits the level's need list
 * and opens either the unlock view, filled with up to three required fish, or the start view with
 * the level's fish, stars and title. unLock is reached directly or through a diamond payment; it
 * saves the user, posts unlock_levelbtn and consume, and opens the start view 0.5 s later. The
 * unlock_levelbtn notice also refreshes the fish tint here. startGame spends strength through a
 * notice, and quicklyGame does so after a server check.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using PureMVC.Interfaces;
using LitJson;

public class LevelGamePanelScript : MonoBehaviour , IPanel
{
	public UnLockInfo unLockInfo;
	
	public StartGameInfo startGameInfo;

	private User user;

	private MainData mainData;

	private TujianFish tujian;

	private List<string> list = new List<string>();
	
	void Awake()
	{
		list.Add("unlock_levelbtn");
		new MediatorCreate(this);

		this.tujian = LevelArrayJson.levelTujian[GameData.currentGameLevel];
		this.mainData = (MainData) MainFacade.instance.RetrieveProxy("gamedata_proxy");
		this.user = this.mainData.user;

		Invoke("requestCheckLevel", 0.2f);
	}
	
	void requestCheckLevel()
	{
		init(LevelArrayJson.fishManageLevelDic[GameData.currentGameLevel].need.Split (','));
	}

	void init(string[] fish_arr)
	{
		// The unlock view appears only when the user's level lock is on, the level has no stored
		// result and more than one fish is needed. A single-entry need list goes straight to the
		// start view.
		if (user.level_lock && !EncapsulateGameLevels.hasValue(GameData.currentGameLevel) && fish_arr.Length > 1)
		{
			
			
			// At most three slots are filled. selectLocks keep the Tujian index as their name and
			// locks get its style, which UnLockInfo compares with the user's items.
			for (int i = 0; i < 3 && i < fish_arr.Length; i++)
			{
					this.unLockInfo.selectLocks[i].name = fish_arr[i];
					this.unLockInfo.locks[i].name = LevelArrayJson.allTujian[int.Parse(fish_arr[i])].style;
			}

			this.unLockInfo.mainData = this.mainData;
			this.unLockInfo.setInfo();
		}
		else
		{
			toStartGameInfo(tujian);
		}
	}
	
	private void toStartGameInfo(TujianFish tj)
	{
		unLockInfo.tp.ResetToBeginning();
		unLockInfo.tp.Play();
		
		startGameInfo.tujian.spriteName = tj.style;
		// A zero PlayerPrefs value under "fishs" plus the level number tints the fish black.
		// setFishState resets the tint to white otherwise.
		if(PlayerPrefs.GetInt("fishs" + GameData.currentGameLevel) == 0)
		{
			startGameInfo.tujian.color = new Color(0, 0, 0, 1);
		}
		startGameInfo.rareStar.clearance = 30;
		startGameInfo.rareStar.isCenter = true;
		startGameInfo.rareStar.showStar(tj.getDiff);
		startGameInfo.levelNum.text = I18N.text(5031) + " " + GameData.currentGameLevel + " " + I18N.text(5030);

		startGameInfo.tujian.gameObject.AddComponent<TujianAtlasCtrl>();
		startGameInfo.tujian.MakePixelPerfect();
		startGameInfo.gameObject.SetActive(true);
	}

	private void setFishState()
	{
		startGameInfo.tujian.spriteName = tujian.style;
		if(PlayerPrefs.GetInt("fishs" + GameData.currentGameLevel) == 0)
		{
			startGameInfo.tujian.color = new Color(0, 0, 0, 1);
		}
		else
		{
			startGameInfo.tujian.color = Color.white;
		}
	}
	
	private void close()
	{
		UILayer.removePanel("LevelGamePanel");
		UILayer.dicPanels["BlackBoard"].SetActive(false);
	}
	
	private void startGame()
	{
		GameData.gameModelLimit = false;
		MainFacade.instance.SendNotification("use_strength", GameData.through_str);
	}
	
	private void quicklyGame()
	{
		// The local check runs before the server request. With strength 4 and a cost of 5 the
		// result is -1, and the out panel is shown instead.
		if(this.user.strength - GameData.through_str < 0)
		{
			MainFacade.instance.SendNotification("out_panel", I18N.text(1042));
		}
		else
		{
			HttpResponse.sendByJava("userDatas/checkStrength.html", callBackStrength, "userId=" + this.user.user_id, "type=0");
		}
	}
	
	private void callBackStrength(string json)
	{
		// The literal "error" reply is treated as a lost connection. A reply with an error key
		// shows the same message as the local strength check.
		if(json.Equals("error"))
		{
			MainFacade.instance.SendNotification("connection_break");
			return;
		}
		if(SimpleJSON.JSON.Parse(json)["error"] != null)
		{
			MainFacade.instance.SendNotification("out_panel", I18N.text(1042));
			return;
		}
		MainFacade.instance.SendNotification("show_strength");
		MainFacade.instance.SendNotification("sweep_over_panel", true);
	}
	
	private void unLock()
	{
		// Clearing level_lock and saving the user makes later visits skip the unlock view in init.
		user.level_lock = false;
		PlayerPrefs.SetString("user", JsonMapper.ToJson(user));
		this.transform.GetChild(0).GetComponent<TweenPosition>().ResetToBeginning();
		unLockInfo.gameObject.SetActive(false);
		Invoke("openStartGameInfo", 0.5f);
		MainFacade.instance.SendNotification("unlock_levelbtn");
		MainFacade.instance.SendNotification("consume");
	}
	
	private void openStartGameInfo()
	{
		this.transform.GetChild(0).GetComponent<TweenPosition>().Play();
		TujianFish tj = LevelArrayJson.levelTujian[GameData.currentGameLevel];
		toStartGameInfo( tj );
	}
	
	private void payUnlock(GameObject go)
	{
		int diamonds = user.diamonds;
		// Diamonds equal to unlock_price are enough. The lowered balance is persisted by the
		// PlayerPrefs save in unLock.
		if(diamonds < GameData.unlock_price)
		{
			MainFacade.instance.SendNotification("out_panel", I18N.text(1003));
		}
		else
		{
			user.diamonds = user.diamonds - GameData.unlock_price;
			unLock();
		}
	}

	public void receiveNotice(INotification notification)
	{
		switch (notification.Name)
		{
		case "unlock_levelbtn":
			tujian = LevelArrayJson.levelTujian[GameData.currentGameLevel];
			setFishState();
			break;
		}
	}

	public IList<string> noticeList()
	{
		return list;
	}
}
