/*
 * Builds the level map and scrolls to the player's current level. Awake registers the panel for
 * the "unlock_levelbtn" notice and attaches an effect to the arrow. Start runs initLevels and then
 * toShowLevel. initLevels styles played slots from the recorded level data, places the arrow on
 * the first unplayed slot, and disables clicks on later slots. Clicking a slot sets
 * GameData.currentGameLevel and opens the game panel. The unlock notice redraws that level's slot.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using PureMVC.Patterns;
using PureMVC.Interfaces;

public class ChooseLevelsScript : MonoBehaviour , IPanel {
	
	public Transform levelGrid;
	public Transform arrow;
	public Transform bg;
	public Transform levelItem;

	public Transform[] gridItems;

	private int currentLevel;
	
	public GameObject three;
	//用户信息
	private User user;

	private MainData mainData;


	private GameObject guankadangqian;
	private GameObject dangqiankaiqi;
	
	/// <summary>
	/// Returned by noticeList. receiveNotice acts only on "unlock_levelbtn".
	/// </summary>
	private IList<string> list = new List<string>();
	
	private Color currentLevelColor = new Color(1,1,1,1);

	private int tujianLevel = 6;
	
	private UIScrollView _levelScroll;

	
	void Awake(){
		list.Add("unlock_levelbtn");
		new MediatorCreate(this);
		mainData = (MainData)MainFacade.instance.RetrieveProxy("gamedata_proxy");
		user = mainData.user;
		_levelScroll = levelItem.GetComponent<UIScrollView>();
		guankadangqian = Resources.Load("effects/guankadangqian", typeof(GameObject)) as GameObject;
		NGUITools.AddChild(arrow.gameObject,guankadangqian);
	}
	
	void initLevels() {
		for(int i = 0; i < gridItems.Length; i++){
			Transform gridItem = gridItems[i];
			LevelItem li = gridItem.GetComponent<LevelItem>();
			string levelBtnType = string.Empty;
			// Keys are level numbers as strings, so slot 0 looks up "1".
			if(mainData.gameLevelsDic.ContainsKey((i+1).ToString())){
				
				if(li.lockObj != null){
					li.lockObj.SetActive(false);
				}
				
				GameLevels gl = mainData.gameLevelsDic[(i+1).ToString()];
				int lstar = gl.level_evaluation;
				int lstate = gl.level_state;
				li.stars.GetComponent<ChooseLevelStar>().count = lstar;
				li.stars.SetActive(true);
				// State 2 gets the full-colour fish at 0.6 scale. Other states get a
				// half-transparent black fish at 0.4 and a button at 0.8.
				if(lstate == 2){
					TujianFish tf = LevelArrayJson.levelTujian[i+1];
					UISprite fishSprite = li.fish.GetComponent<UISprite>();
					fishSprite.spriteName = tf.style;
					li.fish.AddComponent<TujianAtlasCtrl>();
					fishSprite.MakePixelPerfect();
					li.fish.transform.localScale = new Vector3(0.6f,0.6f,0.6f);
					li.fish.SetActive(true);
					li.noFish.SetActive(false);
					li.levelBtn.transform.localScale = Vector3.one;
					li.levelBtn.GetComponent<UISprite>().color = new Color(1,1,1,1);
				}else{
					TujianFish tf = LevelArrayJson.levelTujian[i+1];
					UISprite fishSprite = li.fish.GetComponent<UISprite>();
					fishSprite.spriteName = tf.style;
					li.fish.AddComponent<TujianAtlasCtrl>();
					fishSprite.MakePixelPerfect();
					fishSprite.color = new Color(0,0,0,0.5f);
					li.fish.transform.localScale = new Vector3(0.4f,0.4f,0.4f);
					li.fish.SetActive(true);
					li.noFish.GetComponent<UISprite>().alpha = 0.5f;
					li.noFish.SetActive(false);
					li.levelBtn.transform.localScale = new Vector3(0.8f,0.8f,0.8f);
				}
				
			}else if(mainData.gameLevelsDic.Count == i){
				
				if(((i+1)%tujianLevel == 0)){
					levelBtnType = "UI_bigmap_dian_r2";
				}else{
					levelBtnType = "UI_bigmap_dian_r";
				}
				li.levelBtn.GetComponent<BoxCollider>().enabled = false;
				if(!user.level_lock && li.lockObj != null){
					li.lockObj.SetActive(false);
				}
				arrow.parent = li.levelBtn.transform;
				arrow.localPosition = new Vector3(0f,10f,0f);
				arrow.localScale = Vector3.one;
				arrow.gameObject.SetActive(true);
				currentLevel = i + 1;
				li.levelBtn.GetComponent<UISprite>().color = currentLevelColor;
				
				
				// The pop-in plays only once per level and only when arriving from a game. A
				// currentGameLevel of 0 or a set "level" key goes straight to the pulsing state.
				if(GameData.currentGameLevel == 0 || PlayerPrefs.GetInt("level"+currentLevel) != 0){
					currentLevelAniEnd(li);
				}else{
					dangqiankaiqi = NGUITools.AddChild(li.levelBtn,Resources.Load("effects/guankakaiqi") as GameObject);
					dangqiankaiqi.SetActive(false);
					Invoke("delayKaiqi",2f);
					li.levelBtn.transform.localScale = Vector3.zero;
					// Grows from zero over 1.6 s after a 2 s delay, matching the effect's 2 s
					// Invoke. On finish, currentLevelAniEnd gets this LevelItem and re-enables the
					// collider.
					TweenScale tss = li.levelBtn.AddComponent<TweenScale>();
					tss.from = Vector3.zero;
					tss.to = Vector3.one;
					tss.delay = 2f;
					tss.duration = 1.6f;
					tss.style = UITweener.Style.Once;
					EventDelegate ed = new EventDelegate();
					ed.target = this;
					ed.methodName = "currentLevelAniEnd";
					ed.parameters[0] = new EventDelegate.Parameter(li);//将你要传递参数push到代理中去
					tss.AddOnFinished(ed);
					tss.Play();
				}
				if(PlayerPrefs.GetInt("level"+currentLevel) == 0)
					PlayerPrefs.SetInt("level"+currentLevel,1);
				
			}else{
				li.levelBtn.GetComponent<BoxCollider>().enabled = false;
			}
			
		}
	}
	
	void delayKaiqi() {
		dangqiankaiqi.SetActive(true);
	}
	
	void currentLevelAniEnd(LevelItem currentLevelItem) {
		currentLevelItem.levelBtn.GetComponent<BoxCollider>().enabled = true;
		
		// PingPong keeps the button pulsing toward (1.1, 0.85, 1) every 0.3 s.
		TweenScale ts = currentLevelItem.levelBtn.AddComponent<TweenScale>();
		ts.to = new Vector3(1.1f, 0.85f, 1f);
		ts.duration = 0.3f;
		ts.style = UITweener.Style.PingPong;
		ts.Play();
	}
	
	
	
	void Start () {
		initLevels();
		toShowLevel();
	}

	public void toShowLevel(){
		levelItem.transform.localPosition = Vector3.zero;
		levelItem.GetComponent<UIPanel>().clipOffset = Vector2.zero;
		// While a LoadingPanel exists, positioning waits 0.5 s.
		if(UILayer.dicPanels.ContainsKey("LoadingPanel")){
			Invoke("delayToShowLevel",0.5f);
		}else{
			delayToShowLevel();
		}
	}

	void delayToShowLevel(){
		MainFacade.instance.SendNotification("loading_game", false);

		// currentLevel 0 means no slot was current, so the last grid item is used.
		Transform currentGrid = gridItems[(currentLevel > 0 ? currentLevel : gridItems.Length) - 1];
		Vector3 screenPos = GameMain.currentCamera.WorldToScreenPoint(currentGrid.position);
		// Height in half-screens, minus one above centre: with Screen.height 1000 and y 800, dy
		// goes 1.6 then 0.6 and the view moves -0.6. At y 300 it stays 0.
		float dy = screenPos.y / (Screen.height / 2f);
		if(screenPos.y > Screen.height / 2f){
			dy = dy - 1f;
		}else{
			dy = 0f;
		}

		if(currentLevel > 26){
			_levelScroll.ResetPosition();
		}else{
			_levelScroll.MoveAbsolute(new Vector3(0f,-dy,0f));
		}
	}
	
	void chooseLevel(GameObject go){
		// The parent's index plus one. A parent not in gridItems gives IndexOf -1 and level 0.
		GameData.currentGameLevel = System.Array.IndexOf(gridItems,go.transform.parent) + 1;
		Debug.Log(GameData.currentGameLevel);
		UILayer.addPanel("prefabs/LevelGamePanel");
		UILayer.dicPanels["BlackBoard"].SetActive(true);
	}
	
	
	public void limit(){
		Facade.Instance.SendNotification("rank_list", true);
	}
	
	
	
	private void setPanel(){
		MainFacade.instance.SendNotification("game_pause", true);
	}
	
	private void changeLevelState() {
		// Requires GameData.currentGameLevel of at least 1, since it indexes gridItems with level
		// minus one.
		int currentLevel = GameData.currentGameLevel;
		TujianFish tf = LevelArrayJson.levelTujian[currentLevel];
		Transform gridItem = gridItems[currentLevel - 1];
		LevelItem li = gridItem.GetComponent<LevelItem>();
		li.fish.GetComponent<UISprite>().spriteName = tf.style;
		li.fish.transform.localScale = new Vector3(0.6f,0.6f,0.6f);
		li.fish.SetActive(true);
		li.noFish.SetActive(false);
		if(li.lockObj != null){
			li.lockObj.SetActive(false);
		}
		li.levelBtn.transform.localScale = Vector3.one;
		li.levelBtn.GetComponent<UISprite>().color = new Color(1,1,1,1);
	}
	
	
	public void receiveNotice(INotification notification){
		switch(notification.Name){
		case "unlock_levelbtn":
			changeLevelState();
			break;
		}
	}
	
	public IList<string> noticeList(){
		return list;
	}
	
}
