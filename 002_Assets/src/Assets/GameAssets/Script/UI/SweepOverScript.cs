/*
 * Opens a reward bottle after a level sweep. openBox requests the reward for the current level and
 * getFishesData stores it. bottle2Start plays the matching effect, and bottle2End hands the item
 * to the get-fish panel and closes this one.
 */
using UnityEngine;

public class SweepOverScript : MonoBehaviour 
{
	public GameObject openNormal;
	public GameObject openNew;
	private AudioClip openBox_yu_ac;
	private AudioClip openBox_laji_ac;

	UserItems userItems;
	bool rewardIsTrue;// true:鱼或鱼骨 false:垃圾

	public GameObject bottle1;
	public GameObject bottle2;

	User user;

	void Awake(){
		openBox_yu_ac = Resources.Load("sounds/openbox-yu", typeof(AudioClip)) as AudioClip;
		openBox_laji_ac = Resources.Load("sounds/openbox-laji", typeof(AudioClip)) as AudioClip;

		NGUITools.AddChild(openNormal, Resources.Load("effects/baoxiangkaiqi3") as GameObject);
		NGUITools.AddChild(openNew, Resources.Load("effects/baoxiangkaiqi") as GameObject);
	}
	
	public void openBox()
	{
		MainData mainData = MainFacade.instance.RetrieveProxy("gamedata_proxy") as MainData;
		user = mainData.user;

		MainFacade.instance.SendNotification("connection_panel",true);
		HttpResponse.sendByJava("userDatas/getFish.html",new HttpResponse.OnResponse(getFishesData),"levelNo="+GameData.currentGameLevel,"userId="+user.user_id);
	}
	
	void getFishesData(string json)
	{
		MainFacade.instance.SendNotification("connection_panel",false);

		// The reply updates the shared item store and is also parsed into the single reward shown,
		// whose count is forced to 1.
		EncapsulateUserItems.retrieveUserItems(json);
		userItems = LitJson.JsonMapper.ToObject<UserItems>(json);
		userItems.num = 1;
		if(userItems.item_type==UserItemType.FISH){
			rewardIsTrue = true;
		}
		else{
			rewardIsTrue = false;
		}
		bottle1.SetActive(false);
		bottle2Start();
	}
	
	void bottle2Start()
	{
		bottle2.SetActive(true);
		
		if(rewardIsTrue){
			NGUITools.PlaySound(openBox_yu_ac, GameMain.soundVol);
			// The first fish from a level is tracked by the fishs+level PlayerPrefs flag. It plays
			// the new effect, bumps the fishs total and commits the level to the server, and the
			// close waits for that reply plus 1.6 s.
			if(PlayerPrefs.GetInt("fishs"+GameData.currentGameLevel) == 0){
				openNew.SetActive(true);
				PlayerPrefs.SetInt("fishs"+GameData.currentGameLevel,1);
				PlayerPrefs.SetInt("fishs",PlayerPrefs.GetInt("fishs")+1);
				HttpResponse.sendByJava("gameLevels/comitLevels.html", new HttpResponse.OnResponse(callBackLevels),"userId="+user.user_id,"levelNo="+GameData.currentGameLevel,"levelState=2","levelEvaluation=3");
			}
			else{
				// A repeat fish, like rubbish, closes after a fixed 1.1 s.
				openNormal.SetActive(true);
				Invoke("bottle2End",1.1f);
			}
		}
		else{
			NGUITools.PlaySound(openBox_laji_ac, GameMain.soundVol);
			openNormal.SetActive(true);
			Invoke("bottle2End",1.1f);			
		}
	}
	private void callBackLevels(string json){		
		Invoke("bottle2End",1.6f);
	}
	
	void bottle2End()
	{	
		// Re-enables the return button before handing userItems to get_fish_panel.
		GameMain.isUseReturnBtn = true;
		MainFacade.instance.SendNotification("get_fish_panel",new object[]{true, userItems},"run");
		MainFacade.instance.SendNotification("sweep_over_panel", false);
	}
}
