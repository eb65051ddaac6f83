/*
 * Fills the collection detail panel for one fish. setFishInfo reads the catalogue entry at
 * chooseLevelNum and shows either the owned-fish view or the UnGetFishInfo view. The other methods
 * send notifications that close the panel, open the code panel, start breeding or jump to the
 * fish's level. chooseLevelNum, hasFish and item_level have to be set before setFishInfo runs.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;
using com.almetor.core;

public class TujianInfo : MonoBehaviour
{
	public int chooseLevelNum;
	public bool hasFish;
	public int item_level = 0;
	public UILabel levelNum;
	public RareStar rareStar;
	public UILabel fishName;
	public UISprite fishSprite;
	public UISprite fishCol;
	public UISprite sex;
	public UILabel desc;
	public UILabel fishNumber;
	public UnGetFishInfo unGetFishInfo;
	public GameObject info;
	public GameObject appearBtn1;
	public GameObject breedLabel1;
	public GameObject appearBtn2;
	public GameObject breedLabel2;
	public GameObject[] btns;
	public UIButton createGeneBtn;
	public GameObject[] backBoard;
	
	private MainData mainData;
	public void setFishInfo(){
		this.mainData = (MainData)MainFacade.instance.RetrieveProxy ("gamedata_proxy");
		TujianFish tf = LevelArrayJson.allTujian[chooseLevelNum];
		
		fishNumber.text = "No." + chooseLevelNum;
		int pre = tf.appearLevel - 1 > 0 ? tf.appearLevel - 1 : 1;
		Dictionary<string,GameLevels> gameLevelsDic = mainData.gameLevelsDic;
		if (gameLevelsDic.ContainsKey (pre.ToString ())) {
			if (gameLevelsDic.ContainsKey (tf.appearLevel.ToString ())) {
				GameLevels gl = gameLevelsDic [tf.appearLevel.ToString ()];
				if (gl.level_state == 2) {
				}
			}
		} else {
		}
		// Players below tutorial stage 3 cannot use the create-gene button.
		PlayerStage tutorial = ((MainData)MainFacade.instance.RetrieveProxy ("gamedata_proxy")).PlayerStage;
		if(tutorial.stage <3){
			createGeneBtn.isEnabled = false;
		}
		
		backBoard[1].SetActive(true);
		// While a "ChooseProp" panel is registered, the second button set is shown instead of the
		// first.
		if(UILayer.dicPanels.ContainsKey("ChooseProp"))
			btns[1].SetActive(true);
		else
			btns[0].SetActive(true);
		
		if(hasFish){
			
			// An appearLevel of 0 has no level to show, so the appear button is replaced by the
			// breed label.
			if(tf.appearLevel != 0){
				levelNum.text = tf.appearLevel.ToString();
			} else {
				appearBtn1.SetActive(false);
				breedLabel1.SetActive(true);
			}
			// Any item_level of 1 or more gets the gold photo frame.
			if (item_level >= 1) {
				this.fishCol.spriteName = "u_tujian_book_goldphoto";
				this.fishCol.MakePixelPerfect ();
			}
			rareStar.showStar(tf.getDiff);
			fishSprite.spriteName = tf.style;
			fishSprite.gameObject.AddComponent<TujianAtlasCtrl>();
			fishSprite.MakePixelPerfect();
			info.SetActive(true);
			unGetFishInfo.gameObject.SetActive(false);
			// Falls back to "N/A" when there is no localized name for the style.
			fishName.text = I18N.text(tf.style + "_name") == null ? "N/A" : I18N.text(tf.style + "_name");
			sex.spriteName="sex_"+tf.sex;
		} else {
			unGetFishInfo.gameObject.SetActive(true);
			info.SetActive(false);
			if(tf.appearLevel != 0){
				unGetFishInfo.levelNum.text = tf.appearLevel.ToString();
			} else {
				appearBtn2.SetActive(false);
				breedLabel2.SetActive(true);
			}
			unGetFishInfo.rareStar.showStar(tf.getDiff);
		}
		fishSprite.MakePixelPerfect ();
	}
	
	void toAppearBtn(bool isAppear){
	}
	void close(){
		// Only data[0] is set, and false tells the listener to close the info panel.
		object[] data = new object[2];
		data[0] = false;
		MainFacade.instance.SendNotification("tujian_info",data);
	}
	void toGetCode(){
		object[] data = new object[2];
		data[0] = true;
		data[1] = chooseLevelNum;
		MainFacade.instance.SendNotification("create_code_panel",data);
	}
	
	void breeding(){
		MainFacade.instance.SendNotification("breeding",true);
	}
	
	void toLevel(){
		// Selects the level where this fish appears, sends "choose_level", then closes the info
		// panel.
		GameData.currentGameLevel = LevelArrayJson.allTujian[chooseLevelNum].appearLevel;
		MainFacade.instance.SendNotification("choose_level","notNull");
		close();
	}
	
	void link() {
		MonoBehaviorFactory.getInstance<LinkCommunityScript>();
	}
	
	void closeLoading(){
		MainFacade.instance.SendNotification("connection_panel",false);
	}
}
