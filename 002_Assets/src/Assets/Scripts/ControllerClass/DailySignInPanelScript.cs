/*
 * Runs the daily sign-in panel. It loads the rewards and sign records into the static
 * EncapsulateDailyReward collections, fetching them from the server only while the reward list is
 * still empty. It then clones one SignItem per reward into dailyGrid and styles each one from its
 * record. Three actions each send a request: claiming today, filling a missed day for diamonds,
 * and claiming a cumulative-sign reward. Each callback replaces the cached user, refreshes the
 * ticket label and updates the stored records. currentDailyReward, chooseFillreward and
 * currentAllsignLevel carry the chosen reward from the click handler to its callback, and
 * effectSignItem holds the item to animate until hideRewardViewEnd.
 */
using UnityEngine;
using System.Collections.Generic;

using com.almetor.core;
using com.almetor.game;
using com.almetor.game.util;
using com.almetor.game.http;

using LitJson;
using SimpleJSON;

public class DailySignInPanelScript : MonoBehaviour
{
	public GameObject signParent;
	public GameObject[] signObjs;
	public GameObject[] boardInfo;

	/// <summary>
	/// Keyed by reward_date and filled once per reward in setSignCompoment; the claim callbacks
	/// read it to find the item to animate.
	/// </summary>
	Dictionary<string, SignItem> dicSignItems = new Dictionary<string, SignItem>();
	public UILabel hailuoNum;
	User user;
	DailyReward _dailyReward;
	public AllSignRewardBtn[] allSignRewardBtns;
	public GameObject dailyRewardCompoment;
	public GameObject dailyGrid;
	DailyReward currentDailyReward;
	DailyReward chooseFillreward;

	public UILabel fillPriceLabel;
	Color strengthColor = new Color(33f/255f, 1, 0);

	int currentAllsignLevel;
	/// <summary>
	/// Diamond cost of filling one missed day; it is shown in fillPriceLabel and sent to the server
	/// by fillIn.
	/// </summary>
	int fillPrice = 50;

	SignItem effectSignItem;

	void Awake()
	{
		fillPriceLabel.text = fillPrice.ToString ();
		// Every cumulative button starts with text 1228, and only records in state 1 or -1
		// (positive or negative in allSignStateChange) overwrite it later.
		foreach(AllSignRewardBtn item in allSignRewardBtns)
		{
			item.info.text = I18N.text(1228);
		}

		user = (MainFacade.instance.RetrieveProxy("gamedata_proxy") as MainData).user;
		hailuoNum.text = user.tickets.ToString();
		// A non-empty list means the data is already cached, so the panel is built without a
		// request.
		if(EncapsulateDailyReward.dailyRewardList.Count == 0)
		{
			MainFacade.instance.SendNotification("connection_panel", true);
			HttpResponse.sendByJava("userDatas/setDailyReward.html", callbackInfo,
			                        "userId=" + user.user_id);

		}
		else
		{
			setSignCompoment();
		}
	}

	/// <summary>
	/// Gives the item saved in effectSignItem its claimed look, then resets the view's TweenScale
	/// and scale so the next init starts at full size, and hides the view; callbackToSign or
	/// callbackFillSign must have set effectSignItem first.
	/// </summary>
	public void hideRewardViewEnd(GameObject go)
	{
		buttonGreen(effectSignItem);
		go.GetComponent<RewardViewScript>().info.GetComponent<TweenScale>().ResetToBeginning();
		go.GetComponent<RewardViewScript>().info.transform.localScale = Vector3.one;
		go.SetActive(false);
	}

	void callbackInfo(string json)//设置每日签到信息
	{
		MainFacade.instance.SendNotification("connection_panel", false);
		// A literal "error" body marks a failed request; the loading overlay is already hidden
		// above, so only the break notice is sent.
		if(json.Equals("error"))
		{
			MainFacade.instance.SendNotification("connection_break");
			return;
		} 
		EditorDebug.Log(json);
		JSONNode node = JSON.Parse(json);

		EncapsulateDailyReward.encapulateDailyReward(node);

		EncapsulateDailyReward.encapulateDailySignRecord(node);

		EncapsulateDailyReward.encapulateAllSignRecord(node);

		EncapsulateDailyReward.encapulateDailyAllSign(node);

		// setSignCompoment treats currentSign.sign_date as today, so it must be stored before the
		// build.
		EncapsulateDailyReward.currentSign = EncapsulateDailyReward.retrieveDailySignRecord(node["currentSignRecord"]);
		setSignCompoment();
	} 

	void setSignCompoment()
	{
		// Each reward gets its own clone, and the reward whose reward_date equals
		// currentSign.sign_date becomes currentDailyReward.
		foreach(DailyReward reward in EncapsulateDailyReward.dailyRewardList)
		{
			if(reward.reward_date.Equals(EncapsulateDailyReward.currentSign.sign_date))
			{
				currentDailyReward = reward;
			}
			GameObject cloneObject = NGUITools.AddChild(dailyGrid, dailyRewardCompoment);
			SignItem item = cloneObject.GetComponent<SignItem>();
			// The copied DailyReward lets toFillSign read the reward straight from the clicked
			// clone.
			DailyReward dr = cloneObject.AddComponent<DailyReward>();
			dr.id = reward.id;
			dr.rewardStyle = reward.rewardStyle;
			dr.reward_date = reward.reward_date;
			dr.rewardNum = reward.rewardNum;
			dr.typeId = reward.typeId;

			// Name and title use the characters from index 6 on: a tail "07" names the object "07"
			// and titles it 7, since int.Parse drops the zero.
			string objName = reward.reward_date.Substring(6);
			cloneObject.name = objName;
			item.title.text = int.Parse(objName).ToString();
			// State 0 on another date marks a missed day and gets the clickable fill look, state 0
			// on today keeps the template look, and state 1 shows as claimed; with no record, any
			// date that is numerically smaller than today also counts as missed.
			if(EncapsulateDailyReward.dailySignRecordDic.ContainsKey(reward.reward_date))
			{
				DailySignRecord dsr = EncapsulateDailyReward.dailySignRecordDic[reward.reward_date];
				if(dsr.state == 0)
				{
					if(!dsr.sign_date.Equals(EncapsulateDailyReward.currentSign.sign_date))
					{
						buttonRed(item, cloneObject);
					}
				}
				else if(dsr.state == 1)
				{
					item.state.spriteName = "u_btnGreen_default";
				}
			}
			else
			{
				if(int.Parse(reward.reward_date) < int.Parse(EncapsulateDailyReward.currentSign.sign_date))
				{
					buttonRed(item, cloneObject);
				}
			}


			// Add throws on a repeated key, so reward dates must be unique and this build may run
			// only once per panel instance.
			dicSignItems.Add(reward.reward_date, item);
			cloneObject.SetActive(true);
		}
		dailyGrid.GetComponent<UIGrid>().repositionNow = true;

		// Each record's rewardLevel indexes allSignRewardBtns directly and must lie within the
		// array; state -1 gets the locked look, 1 the claimable look, and other states keep the
		// Awake text.
		foreach(int levelKey in EncapsulateDailyReward.allSignRecordDic.Keys)
		{
			AllSignRecord record = EncapsulateDailyReward.allSignRecordDic[levelKey];
			if(record.state == -1)
			{
				allSignRewardBtns[record.rewardLevel].info.text = I18N.text(1227);
				allSignRewardBtns[record.rewardLevel].background.spriteName = "u_btnMain_disabled";
			}
			else if(record.state == 1)
			{
				allSignRewardBtns[record.rewardLevel].info.text = I18N.text(1229);
				allSignRewardBtns[record.rewardLevel].background.spriteName = "u_btnMainGreen_default";
				allSignRewardBtns[record.rewardLevel].GetComponent<BoxCollider>().enabled = true;
			}
		}
		// An unclaimed today opens the reward board at once, which needs currentDailyReward to
		// have been found in the loop above.
		if(EncapsulateDailyReward.currentSign.state == 0)
		{
			boardInfo[0].SetActive(true);
			boardInfo[0].GetComponent<RewardViewScript>().init(currentDailyReward);
		}
	}

	/// <summary>
	/// Missed-day look: it enables the collider and ButtonBreath so the clone can be clicked for
	/// filling, and swaps the day number for the fill marker.
	/// </summary>
	void buttonRed(SignItem signItem, GameObject cloneObject)
	{
		signItem.state.spriteName = "u_btnJn_default";
		cloneObject.GetComponent<BoxCollider>().enabled = true;
		signItem.title.gameObject.SetActive(false);
		signItem.fill.SetActive(true);
		cloneObject.GetComponent<ButtonBreath>().enabled = true;
	}

	/// <summary>
	/// Undoes buttonRed: the scale goes back to the template's in case the item was left scaled,
	/// clicks stop, and showEffect plays the claim animation that ends on the green sprite.
	/// </summary>
	void buttonGreen(SignItem signItem)
	{
		signItem.transform.localScale = dailyRewardCompoment.transform.localScale;
		signItem.GetComponent<BoxCollider>().enabled = false;
		signItem.GetComponent<ButtonBreath>().enabled = false;
		signItem.fill.SetActive(false);
		signItem.title.gameObject.SetActive(true);
		signItem.showEffect();
	}


	/// <summary>
	/// Claims today's reward; the reply arrives in callbackToSign.
	/// </summary>
	void getSignReward(GameObject go)
	{
		MainFacade.instance.SendNotification("connection_panel", true);
		HttpResponse.sendByJava("userDatas/getDailyReward.html", callbackToSign,
		                        "userId=" + user.user_id);
	}
	void callbackToSign(string json)
	{
		MainFacade.instance.SendNotification("connection_panel", false);
		if(json.Equals("error"))
		{
			MainFacade.instance.SendNotification("connection_break");
			return;
		}

		JSONNode node = JSON.Parse(json);

		// The parsed user replaces only this panel's field; other screens learn of the change
		// through the consume notification.
		user = EncapsulateUser.encapsulation(node);

		hailuoNum.text = user.tickets.ToString();

		MainFacade.instance.SendNotification("consume");

		// Today's item is found through currentDailyReward, so a claim needs setSignCompoment to
		// have set it.
		SignItem signItem = dicSignItems[currentDailyReward.reward_date];
		effectSignItem = signItem;

		AllSignRecord allSignRecord = EncapsulateDailyReward.retrieveAllSignRecord(node["allSignRecord"]);
		allSignStateChange(allSignRecord);

		DailySignRecord dsr = EncapsulateDailyReward.retrieveDailySignRecord(node["dailySignRecord"]);
		// The returned record becomes the current sign and also replaces today's entry, so a
		// rebuild shows that day as claimed.
		EncapsulateDailyReward.currentSign = dsr;
		EncapsulateDailyReward.dailySignRecordDic[EncapsulateDailyReward.currentSign.sign_date] = dsr;

		EncapsulateUserItems.init(node);

		// Enabling the info TweenScale plays the board's scale tween; effectSignItem is set above
		// so hideRewardViewEnd can turn the item green.
		boardInfo[0].GetComponent<RewardViewScript>().info.GetComponent<TweenScale>().enabled = true;
	}


	void exchange()
	{
		// The shop panel receives true and 1, and this panel then closes.
		object[] parms = {true, 1};
		MainFacade.instance.SendNotification("shop_panel", parms);
		MainFacade.instance.SendNotification("sign_in_panel", false);
	}

	void closeTips()
	{
		boardInfo[1].SetActive(false);
		boardInfo[2].SetActive(false);
	}

	void toFillSign(GameObject go)
	{
		// The DailyReward was attached to the clone in setSignCompoment and is kept for fillIn and
		// callbackFillSign.
		chooseFillreward = go.GetComponent<DailyReward>();
		boardInfo[1].SetActive(true);
		boardInfo[1].GetComponent<RewardViewScript>().init(chooseFillreward);
	}

	void close()
	{
		MainFacade.instance.SendNotification("sign_in_panel", false);
	}

	void fillIn()
	{
		// Checked locally before any request: with 49 diamonds and a price of 50 the difference is
		// -1, so only the not-enough message appears.
		if(user.diamonds - fillPrice < 0)
		{
			MainFacade.instance.SendNotification("out_panel", I18N.text(1003));
		}
		else
		{
			MainFacade.instance.SendNotification("connection_panel", true);
			// The server receives the price and the chosen reward_date, and replies to
			// callbackFillSign.
			HttpResponse.sendByJava("userDatas/fillSign.html", callbackFillSign,
			                        "userId=" + user.user_id,
			                        "diamond=" + fillPrice,
			                        "rewardDate=" + chooseFillreward.reward_date);
		}
	}

	void callbackFillSign(string json)
	{
		MainFacade.instance.SendNotification("connection_panel", false);
		if(json.Equals("error"))
		{
			MainFacade.instance.SendNotification("connection_break");
			return;
		}
		JSONNode node = JSON.Parse(json);

		user = EncapsulateUser.encapsulation(node);
		MainFacade.instance.SendNotification("consume");

		hailuoNum.text = user.tickets.ToString();
		// The filled day is keyed by chooseFillreward, not currentDailyReward, and currentSign
		// stays as it is because filling only touches a past day.
		SignItem signItem = dicSignItems[chooseFillreward.reward_date];
		effectSignItem = signItem;

		AllSignRecord allSignRecord = EncapsulateDailyReward.retrieveAllSignRecord(node["allSignRecord"]);
		allSignStateChange(allSignRecord);

		DailySignRecord dsr = EncapsulateDailyReward.retrieveDailySignRecord(node["dailySignRecord"]);
		EncapsulateDailyReward.dailySignRecordDic[chooseFillreward.reward_date] = dsr;

		EncapsulateUserItems.init(node);


		boardInfo[1].GetComponent<RewardViewScript>().info.GetComponent<TweenScale>().enabled = true;
	}


	void callGetFishPanel()
	{
		// Today's rewardStyle must be a single integer; it indexes LevelArrayJson.allTujian to get
		// the fish style.
		string fishId = LevelArrayJson.allTujian[int.Parse(currentDailyReward.rewardStyle)].style;

		UserItems useritem = new UserItems();
		useritem.item_type = UserItemType.FISH;
		useritem.item_style = fishId;
		// The item has id 0 and carries only type, style and owner for the get-fish panel.
		useritem.id = 0;
		useritem.user_id = user.user_id;

		object[] parms = new object[2];
		parms[0] = true;
		parms[1] = useritem;
		
		MainFacade.instance.SendNotification("get_fish_panel", parms, "run");
	}

	void toAllSignReward(GameObject go)
	{
		// The clicked button's name must parse as the level; the level keys dailyAllSignDic and is
		// kept for getAllSignReward.
		currentAllsignLevel = int.Parse(go.name);
		// Only typeId, rewardNum and rewardStyle are filled, and RewardViewScript.init reads
		// reward_date only when its rewardDate label is set, so boardInfo[2]'s view must have
		// none.
		DailyReward dr = new DailyReward();

		DailyAllSign das = EncapsulateDailyReward.dailyAllSignDic[currentAllsignLevel];
		dr.typeId = das.typeId;
		dr.rewardNum = das.rewardNum;
		dr.rewardStyle = das.rewardStyle;

		boardInfo[2].SetActive(true);
		boardInfo[2].GetComponent<RewardViewScript>().init(dr);
	}

	void getAllSignReward()
	{
		MainFacade.instance.SendNotification("connection_panel", true);
		// Sends the level chosen in toAllSignReward, so that method must run first.
		HttpResponse.sendByJava("userDatas/getAllSignReward.html", callbackAllSignReward,
		                        "userId=" + user.user_id, 
		                        "rewardLevel=" + currentAllsignLevel);
	}
	void callbackAllSignReward(string json)
	{
		MainFacade.instance.SendNotification("connection_panel", false);
		if(json.Equals("error"))
		{
			MainFacade.instance.SendNotification("connection_break");
			return;
		}
		JSONNode node = JSON.Parse(json);

		// The record is parsed first and applied only after the user and items are refreshed.
		AllSignRecord allSignRecord = EncapsulateDailyReward.retrieveAllSignRecord(node["allSignRecord"]);
		
		user = EncapsulateUser.encapsulation(node);
		MainFacade.instance.SendNotification("consume");

		hailuoNum.text = user.tickets.ToString();

		EncapsulateUserItems.init(node);

		allSignStateChange(allSignRecord);

		MainFacade.instance.SendNotification("out_panel", I18N.text(1161));

		boardInfo[2].SetActive(false);
	}

	/// <summary>
	/// Sets one cumulative button from a record: a positive state makes it claimable, a negative
	/// one locks it and turns off its collider, and zero leaves it unchanged.
	/// </summary>
	void allSignStateChange(AllSignRecord allSignRecord)
	{
		AllSignRewardBtn allSignRewardBtn = allSignRewardBtns[allSignRecord.rewardLevel];
		if(allSignRecord.state > 0 )
		{
			allSignRewardBtn.background.spriteName = "u_btnMainGreen_default";
			allSignRewardBtn.info.text = I18N.text(1229);
			allSignRewardBtn.GetComponent<BoxCollider>().enabled = true;
		}
		else if(allSignRecord.state < 0)
		{
			allSignRewardBtn.background.spriteName = "u_btnMain_disabled";
			allSignRewardBtn.info.text = I18N.text(1227);
			allSignRewardBtn.GetComponent<BoxCollider>().enabled = false;
		}
	}
}
