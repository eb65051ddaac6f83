/*
 * Runs the level-end sequence. Start reports a rewarded pass; any other result goes straight to
 * bottle2End. openBox rolls the drop for the current level: a fish with probability fish.chance,
 * otherwise a random rubbish entry. It adds the drop to mainData.userItemsDic, and bottle2Start
 * then plays sounds and an effect and calls bottle2End after a delay. bottle2End fills
 * statistic.rewardCtrl, saves the level result and shows the statistics panel. The star display
 * (rainBowEnd, delayStartEVA, starShowEnd) and the skip_openbox and show_reward_shell notices come
 * in through public methods and the IPanel notice list.
 */
using UnityEngine;
using System.Collections;
using com.taldetro.framework;
using PureMVC.Interfaces;
using System.Collections.Generic;

public class PassLevelScript : MonoBehaviour,IPanel {
	public GameObject bottle1;
	public GameObject bottle2;
	public PassLevelStatistic statistic;
	/// <summary>
	/// True when the opened item is a fish; it picks the sounds and the reward display, and sets
	/// the saved level_state (2 for a fish, 1 otherwise).
	/// </summary>
	bool rewardIsTrue;
	User user;
	UserItems userItems;
	public CompleteCtrl completeCtrl;
	/// <summary>
	/// Number of stars shown so far by starShowEnd.
	/// </summary>
	int index = 0;
	AudioClip openBox_ac;
	AudioClip openBox_yu_ac;
	AudioClip openBox_laji_ac;
	public GameObject openEffectNormal;
	public GameObject openEffectNew;

	MainData mainData;

	List<string> list = new List<string>();
	void Awake()
	{
		list.Add("skip_openbox");
		list.Add("show_reward_shell");
		MediatorCreate mediator = new MediatorCreate (this);//聚集控制器

		openBox_ac = Resources.Load ("sounds/openbox", typeof(AudioClip)) as AudioClip;
		openBox_yu_ac = Resources.Load ("sounds/openbox-yu", typeof(AudioClip)) as AudioClip;
		openBox_laji_ac = Resources.Load ("sounds/openbox-laji", typeof(AudioClip)) as AudioClip;
		// The effect prefabs are created up front as children of the two holders, so bottle2Start
		// only has to activate a holder to show an effect.
		NGUITools.AddChild (openEffectNormal, Resources.Load ("effects/baoxiangkaiqi3") as GameObject);
		NGUITools.AddChild (openEffectNew, Resources.Load ("effects/baoxiangkaiqi") as GameObject);

	}
	void Start () {
		mainData = (MainData)MainFacade.instance.RetrieveProxy ("gamedata_proxy");
		user = mainData.user;

		Invoke ("removeNoClick", 0.5f);
		// Only a rewarded pass (isSuccessLevel 2 with getReward) reports the mission here. Every
		// other case calls bottle2End at once, and that call skips the reward display.
		if (GameData.isSuccessLevel == 2 && GameData.getReward) {
			Debug.Log ("passlevel-" + user.user_id);
			Dictionary<string, object> infoMap = new Dictionary<string, object> ();
			infoMap.Add ("关卡", GameData.currentGameLevel);
			infoMap.Add ("泡泡号", user.user_id);
			infoMap.Add ("时间", System.DateTime.Now.ToString ("yyyyMMdd,HHmmss"));
			// The mission report is skipped in the Windows and macOS editors.
			if(Application.platform != RuntimePlatform.WindowsEditor && Application.platform != RuntimePlatform.OSXEditor)
			{
				TDGAMission.OnCompleted ("关卡"+GameData.currentGameLevel);
			}
		
		} else {
			bottle2End();
		}
	}
	/// <summary>
	/// 彩虹结束
	/// </summary>
	public void rainBowEnd()
	{
		Invoke("delayStartEVA", 1);
	}
	void delayStartEVA()
	{
		MainFacade.instance.SendNotification("start_execute_eva");
		//完成评价
		if (GameData.isSuccessLevel != 0 && GameData.evaluation > 0) {
			starShowEnd ();
		}
		
	}
	/// <summary>
	/// 星星完成显示
	/// </summary>
	public void starShowEnd()
	{
		// Each call shows at most one star, up to GameData.evaluation. With evaluation 3, the
		// third call raises index to 3 and schedules the all-clear badge after 0.5 s. With 1 or 2,
		// index stops below 3 and the badge never appears.
		if (index < GameData.evaluation) {
			completeCtrl.showStar (index);
			index++;
		}
		if (index == 3) {
			Invoke ("delayAllClear", 0.5f);
		}
	}
	void delayAllClear()
	{
		statistic.rewardCtrl.allClear.SetActive(true);
	}

	void openBox()
	{
		
		FishManage fish = LevelArrayJson.fishManageLevelDic[GameData.currentGameLevel];
		// random is 1..1000, so chance 0.25 gives a fish when random < 250, which is 249 of the
		// 1000 values.
		int random = UnityEngine.Random.Range(1,1001);
		if(random < (fish.chance*1000)){
			// A fish has a 30% chance (0..99 below 30) of adding 1 to item_level, and an existing
			// entry adds this to its current level.
			int itemLevel = UnityEngine.Random.Range(0,100)<30?1:0;
			if(mainData.userItemsDic.ContainsKey(fish.style))
			{
				userItems = mainData.userItemsDic[fish.style];
				userItems.item_level += itemLevel;
				userItems.num+=1;
			}else{
				userItems = new UserItems();
				userItems.item_level = itemLevel;
				userItems.item_style = fish.style;
				userItems.item_type = UserItemType.FISH;
				userItems.num = 1;
				userItems.user_id = user.user_id;
				mainData.userItemsDic.Add(fish.style, userItems);
			}
		}else{
			// Range(1, 45) yields 1..44, used as a string key, so rubbishManageDic needs keys "1"
			// to "44".
			int ranNum = UnityEngine.Random.Range(1, 45);
			RubbishManage rubbish = LevelArrayJson.rubbishManageDic[ranNum.ToString()];
			if(mainData.userItemsDic.ContainsKey(rubbish.style))
			{
				userItems = mainData.userItemsDic[rubbish.style];
				userItems.num+=1;
			}else{
				userItems = new UserItems();
				userItems.item_style = rubbish.style;
				userItems.item_type = UserItemType.RUBBISH;
				userItems.num = 1;
				userItems.user_id = user.user_id;
				mainData.userItemsDic.Add(rubbish.style,userItems);
			}
		}
		
		// At this point userItems is the entry just created or incremented in whichever branch
		// ran.
		if(userItems.item_type == UserItemType.FISH){
			rewardIsTrue = true;
		}else{
			rewardIsTrue = false;
		}
		statistic.isReward = rewardIsTrue;
		bottle1.SetActive(false);
		bottle2Start();
	
	}
	/*
	 * 移除屏幕禁止点击
	 */
	void removeNoClick()
	{
		UILayer.removePanel("NoClick");
	}
	/*
	 * 宝箱第2次开启
	 */
	void bottle2Start()
	{
		// The box sound always plays; a fish adds one extra sound and rubbish a different one.
		NGUITools.PlaySound (openBox_ac, GameMain.soundVol);
		bottle2.SetActive (true);
		if (rewardIsTrue) {
			NGUITools.PlaySound (openBox_yu_ac, GameMain.soundVol);
			// For the first fish from this level (PlayerPrefs "fishs" + level still 0), it shows
			// the new effect and badge, sets that key and adds 1 to the overall "fishs" count. It
			// also waits 1.6 s instead of 1.1 s.
			if (PlayerPrefs.GetInt ("fishs" + GameData.currentGameLevel) == 0) {
				openEffectNew.SetActive (true);
				statistic.rewardCtrl.isNew.SetActive (true);
				PlayerPrefs.SetInt ("fishs" + GameData.currentGameLevel, 1);
				PlayerPrefs.SetInt ("fishs", PlayerPrefs.GetInt ("fishs") + 1);
				Invoke ("bottle2End", 1.6f);
			} else {
				openEffectNormal.SetActive (true);
				Invoke ("bottle2End", 1.1f);
			}
		} else {
			NGUITools.PlaySound (openBox_laji_ac, GameMain.soundVol);
			openEffectNormal.SetActive (true);
			Invoke ("bottle2End", 1.1f);
		}
	}
	void hiddenBottle1()
	{
		this.bottle2.GetComponent<UISpriteAnimation>().enabled = true;
		bottle1.SetActive (false);
	}
	/*
	 * 第2个箱子结束
	 */
	void bottle2End(){
		// For a rewarded pass this reads rewardIsTrue and userItems, so openBox has to run first;
		// skip_openbox avoids that branch by lowering isSuccessLevel to 1 before calling here.
		bottle2.SetActive (false);
        if (GameData.isSuccessLevel == 2 && GameData.getReward)
        {
            if (rewardIsTrue)
            {
                // The displayed fish comes from levelTujian for the current level; only item_level
                // is taken from the rolled userItems.
                TujianFish fish = LevelArrayJson.levelTujian[GameData.currentGameLevel];
                statistic.rewardCtrl.rewardSprite.spriteName = fish.style;

                statistic.rewardCtrl.rewardSprite.gameObject.AddComponent<TujianAtlasCtrl>();

                statistic.rewardCtrl.rewardSprite.MakePixelPerfect();
                statistic.rewardCtrl.rewardSprite.gameObject.SetActive(true);
                statistic.rewardCtrl.fishName.text = I18N.text(fish.style + "_name");
                statistic.rewardCtrl.sex.spriteName = "sex_" + fish.sex;
                statistic.rewardCtrl.sex.enabled = true;
                statistic.rewardCtrl.rewardFishObj.SetActive(true);
                statistic.rewardCtrl.fishName.gameObject.SetActive(true);

                statistic.rewardCtrl.itemLevel = userItems.item_level;

                // isNew is only activated by bottle2Start for the first fish of a level, so
                // "tujian" grows once per level.
                if (statistic.rewardCtrl.isNew.activeSelf)
                {
                    PlayerPrefs.SetInt("tujian", PlayerPrefs.GetInt("tujian") + 1);
                    PlayerPrefs.SetInt("fishtujian" + fish.style, 1);
                }
            }
            else
            {
                // The number is the part of item_style after its first underscore, used 1-based: a
                // style "abc_7" reads label index 6. The localized label is split on '#' and only
                // the first part is shown.
                int num = int.Parse(userItems.item_style.Substring(userItems.item_style.IndexOf("_") + 1));
                statistic.rewardCtrl.rewardLaji.spriteName = userItems.item_style;
                string[] nameStr = I18N.text(ViewConstants.rubbishLabels[num-1]).Split('#');
                statistic.rewardCtrl.fishName.text = nameStr[0];
                statistic.rewardCtrl.rewardLaji.MakePixelPerfect();
                statistic.rewardCtrl.rewardLaji.gameObject.SetActive(true);
                statistic.rewardCtrl.fishName.gameObject.SetActive(true);
            }
            statistic.rewardCtrl.gameObject.SetActive(true);
        }
		// Any pass saves the level with the current evaluation and level_state 2 or 1. It then
		// copies the stored record into gameLevelsDic and persists mainData.
		if (GameData.isSuccessLevel != 0) {
			EncapsulateGameLevels.createGameLevels (new GameLevels { level_no = GameData.currentGameLevel, level_evaluation = GameData.evaluation, level_state = rewardIsTrue ? 2 : 1 });
			mainData.gameLevelsDic [GameData.currentGameLevel.ToString ()] = EncapsulateGameLevels.getValue (GameData.currentGameLevel);
			mainData.persistence ();
		}
		statistic.gameObject.SetActive (true);
		GameMain.isUseReturnBtn = true;
	}

	/// <summary>
	/// 完成,评价结束
	/// </summary>
	public void allClearFinished()
	{
		// After 1 s this posts passlevel_eva with 0, which makes InGameStatisScript start the
		// full-bottle tweens for a rewarded pass.
		Invoke("delayPassLevelEVA",1);
	}

	void delayPassLevelEVA()
	{
		MainFacade.instance.SendNotification("passlevel_eva",0);//主界面开始变化
	}
	
	void homePage()
	{
	}
	void replay()
	{
		MainFacade.instance.SendNotification("game_replay");
	}
	void nextLevel()
	{
		MainFacade.instance.SendNotification("choose_level");
	}
	
	public void receiveNotice(INotification notification)
	{
		switch(notification.Name)
		{
		case "skip_openbox":
			// Lowering the result to 1 makes bottle2End skip the reward display while still saving
			// the pass.
			GameData.isSuccessLevel = 1;//设置成为未通过关卡的编号
			bottle2End();
			break;
		case "show_reward_shell":
			// Sent by InGameStatisScript.flyBox; bottle1 must carry a ShellCtrl.
			ShellCtrl shellCtrl = this.bottle1.GetComponent<ShellCtrl>();
			shellCtrl.show();
			break;

		}
	}
	public IList<string> noticeList()
	{
		return list;
	}
}
