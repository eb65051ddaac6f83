/*
 * In-game HUD statistics, driven by the notices registered in Awake. In level mode, each score_add
 * counts one eaten star toward passCondition and fills the bottle slider, raising
 * GameData.isSuccessLevel and evaluation at 0.5, 0.9 and at all stars. In limit mode, score_add
 * adds its body to the static currentScore and asks for a reward-box refresh at each 1500-point
 * threshold. Other notices shake the miss and combo labels, drain the boss bars, start the slider
 * drain for the pass evaluation, and fly a shell icon whose end handler shows either the full box
 * or the plain bottle.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using PureMVC.Interfaces;

public class InGameStatisScript : MonoBehaviour,IPanel {

	public UILabel distance;
	public UILabel score;
	UILabel disLabel;
	Transform disStyle;
	public UIProgressBar boss1Pro;
	public UIProgressBar boss2Pro;
    public UISprite pro1Sprite;
    public UISprite pro2Sprite;
    public UISpriteAnimation pro1Ani;
    public UISpriteAnimation pro2Ani;
	int bossIndex;
	public GameObject combo;
    public GameObject miss;
	float movAmount = 21f;//每行移动总距离
	float proSpeed = 0.5f;//刷boss进度条速度
	float currentBoss1 = 0;
	float currentBoss2 = 0;
	float missAdd = 0.25f;
	float unMissAdd = 1f / BossData.bossNum;
    bool boss1Coming = false;
    bool boss2Coming = false;
	public static int moveDistance = 0;//当前分数-关卡
	User user;
	public LevelBottle bottleState;
	float currentEatStar = 0;
	int lastLength = 1;
	float passCondition;
	float allStar;
	
	//存储的分数  可在其他地方直接访问
	public static int currentScore = 0;
	
	bool isFristRewardBox = true;
	bool isPlayMax = false;
	bool star1Clear = false;
	int refreshRewardBoxScore;
    public UISprite bottleForeground;
	public UILabel conditionLabel;
	public GameObject fiyShellClone;

	List<string> list = new List<string>();
	void Awake()
	{
		list.Add("distance_add");
		list.Add("boss1_up");
		list.Add("boss_coming");
		list.Add("boss_leave");
		list.Add("game_over");
		list.Add("score_add");
		list.Add("game_pause");
		list.Add("star_miss");
		list.Add("clear_miss");
		list.Add("passlevel_eva");
		list.Add("start_execute_eva");
		list.Add("eat_shell");
		MediatorCreate mediator = new MediatorCreate (this);
		score.text = "0";
		if (GameData.gameModelLimit) 
		{
			score.enabled = true;
			// Limit mode sets passCondition to 100 and takes the first reward-box threshold from
			// GameData.appearRewardBoxScore.
			passCondition = 100;
			refreshRewardBoxScore = GameData.appearRewardBoxScore;
		}
		else
		{
			score.enabled = false;
			allStar = LevelArrayJson.starsNumDic[GameData.currentGameLevel];
			// With 40 stars and passLevelPercent 0.5, passCondition is 20 and the label reads "0
			// /  20".
			passCondition = allStar * GameData.passLevelPercent;
			conditionLabel.text = "0  /  " + passCondition;
		}
	}

	public void receiveNotice(INotification notification)
	{
		switch(notification.Name)
		{
		case "boss1_up":
			bool isMiss = (bool)notification.Body;
			Debug.Log("isMiss:"+isMiss);
			// A miss shakes the miss label and adds missAdd (0.25) to currentBoss2; a hit shakes
			// the combo label.
			if(isMiss)
			{
                miss.AddComponent<FontShake>();
				currentBoss2 += missAdd;
			}
			else
			{
                combo.AddComponent<FontShake>();
			}
			break;
		case "boss_coming":
			bossIndex = (int)notification.Body;
			break;
		case "boss_leave":
			bottleState.bossFull.SetActive(false);
            bottleState.boss.SetActive(true);
            bottleState.bottleState.value = 0;
			break;
		case "score_add":
			//获取已经获得的积分数
			if(bottleState.gameObject.activeSelf && !GameData.gameModelLimit)
			{
				currentEatStar++;
				conditionLabel.text = currentEatStar + "  /  "+passCondition;
				// Double score fills the bottle 1.2 times faster: with passCondition 20, ten stars
				// give 0.5 normally and 0.6 with double score.
				if(BuffData.isDoubleScore)
				{
					bottleState.bottleState.value = currentEatStar*1.2f/passCondition;
				}
				else
				{
					bottleState.bottleState.value = currentEatStar/passCondition;
				}
				if(currentEatStar == allStar)
				{
					GameData.isAllClear = true;
					bottleState.max.SetActive(true);
					conditionLabel.gameObject.SetActive(false);
					GameData.evaluation = 3;
					if(GameData.getReward)
					{
						MainFacade.instance.SendNotification("complete_level");
					}
				}
				
				// Crossing half the bottle marks the level passed with one star, and star1Clear
				// keeps this from running again.
				if(bottleState.bottleState.value >= 0.5f && !star1Clear)
				{
					
					GameData.isSuccessLevel = 1;
					GameData.evaluation = 1;
					star1Clear = true;
				}
				// At 0.9 or more, with rewards on, the full box is shown unless it is already
				// active. The first time, this also sets evaluation 2 and plays the max sound.
				if(bottleState.bottleState.value >= 0.9f)
				{
					if(GameData.getReward && !bottleState.bottleFull.activeSelf)
					{
						boxFull();
					}
					if(!isPlayMax)
					{
						GameData.evaluation = 2;
						isPlayMax = true;
                        NGUITools.PlaySound(Resources.Load("sounds/max", typeof(AudioClip)) as AudioClip).volume = GameMain.soundVol;
					}
				}
			}
			else
			{
				int score = (int)notification.Body;
				currentScore += score;
				this.score.text = currentScore.ToString();
				// If the threshold starts at 1000, reaching it posts refresh_rewardbox and moves
				// the threshold to 2500; one notice triggers at most one refresh.
				if(GameData.gameModelLimit && currentScore >= refreshRewardBoxScore)
				{
					refreshRewardBoxScore += 1500;
					MainFacade.instance.SendNotification("refresh_rewardbox");
				}
			}
			break;
		case "game_pause":
			break;
		case "star_miss":
			// Stops a rising top bar and drains it toward 0 by 0.01 every 0.01 s.
			CancelInvoke("upboss1Value");
			currentBoss1 = 0;
			InvokeRepeating("downboss1Value",0,0.01f);
			break;
		case "clear_miss":
			currentBoss2 = 0;
			InvokeRepeating("downboss2Value",0,0.01f);
			break;
		case "passlevel_eva":
			int type = (int)notification.Body;
			if(type == 0)
			{
				// Only a rewarded pass starts the position tweens of the full bottle and the
				// slider.
				if(GameData.isSuccessLevel == 2 && GameData.getReward)
				{
					bottleState.bottleFull.GetComponent<TweenPosition>().enabled = true;
					bottleState.bottleState.GetComponent<TweenPosition>().Play();
				}
			}
			break;
		case "start_execute_eva":
			// PassLevelCtrl drains the slider at 1 per second. If the slider started between 0.9
			// and 1, it posts passlevel_eva with 0 when empty, then removes itself.
			PassLevelCtrl passLevel = bottleState.bottleState.gameObject.AddComponent<PassLevelCtrl>();
			passLevel._slider = bottleState.bottleState;
			passLevel.speed  = 1f;
			passLevel.run = true;
			break;
		case "eat_shell":
			Vector3 position = (Vector3)notification.Body;
			// The clone is created under the template's parent and placed at the world point from
			// the notice, and its tween starts from that local position.
			GameObject fly = NGUITools.AddChild(fiyShellClone.transform.parent.gameObject,  fiyShellClone);
			TweenPosition tweenPosition = fly.GetComponent<TweenPosition>();
			fly.transform.position = position;
			tweenPosition.from = fly.transform.localPosition;
			fly.SetActive(true);
			break;
		}
	}
	/// <summary>
	/// Receives the flown clone, hides it, then shows the full box if the fill is at 0.9 or more,
	/// or the plain bottle otherwise.
	/// </summary>
	public void flyShellEnd(GameObject go)
	{
		go.SetActive(false);
		if(bottleState.bottleState.value >= 0.9f)
		{
			boxFull();
		}
		else
		{
			bottleState.bottle.gameObject.SetActive(true);
		}
	}
	public void flyBox()
	{
		bottleState.bottleFull.SetActive(false);
		MainFacade.instance.SendNotification("show_reward_shell");
	}
	void boxFull()
	{
		// This is what makes the level a rewarded pass (isSuccessLevel 2); it also swaps the
		// bottle sprite for the full box.
		GameData.isSuccessLevel = 2;
		bottleState.bottleFull.SetActive(true);
		bottleState.bottle.enabled = false;
	}

    #region 调整boss的值
    //通过关卡和距离刷新边框条（上）
	void upboss1Value()
    {
        boss1Pro.value += 0.01f;
		if(boss1Pro.value >= currentBoss1)
		{
			boss1Pro.value = currentBoss1;
			CancelInvoke("upboss1Value");
		}
    }
	
	/// <summary>
	/// The down variants are run by InvokeRepeating and stop themselves with CancelInvoke once they
	/// reach the target, snapping to it exactly.
	/// </summary>
	void downboss1Value()
	{
		boss1Pro.value -= 0.01f;
		if(boss1Pro.value <= currentBoss1)
		{
			boss1Pro.value = currentBoss1;
			CancelInvoke("downboss1Value");
		}
	}
	
	void upboss2Value()
	{
		boss2Pro.value += 0.01f;
		if(boss2Pro.value >= currentBoss2)
		{
			boss2Pro.value = currentBoss2;
			CancelInvoke("upboss2Value");
		}
	}
	
	void downboss2Value()
	{
		boss2Pro.value -= 0.01f;
		if(boss2Pro.value <= currentBoss2)
		{
			boss2Pro.value = currentBoss2;
			CancelInvoke("downboss2Value");
		}
	}
    #endregion
    #region 倒计时开始刷新新的进度条
	void delayBoss1Coming()
	{
		currentBoss1 = 0;
	}
	
	void delayBoss2Coming()
	{
		currentBoss2 = 0;
	}
    #endregion

	public IList<string> noticeList()
	{
		return list;
	}
}
