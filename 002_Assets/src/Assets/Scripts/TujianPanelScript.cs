/*
 * Runs the collection book panel, which has a fish tab and a rubbish tab. getUserItems counts
 * owned fish and splits both catalogues into pages. Each page destroys the previous grid, clones a
 * grid template, fills it and activates it after a short Invoke delay. Swipes and
 * upTujian/downTujian move currentPage. Tapping a fish tweens it forward and, when the tween ends,
 * sends "tujian_info"; a "tujian_swipe" notification reverses that tween. The active tab is read
 * from whichever tab button is disabled.
 */
using UnityEngine;
using System.Collections;
using LitJson;
using System.Collections.Generic;

public class TujianPanelScript : MonoBehaviour ,IPanel {
	public UILabel allNum;// 圖鑑數量
	public SwipeRecognizer swipe;
	
	public TujianManage tujianManage;
	
	public UIButton fishBtn;
	public UIButton rubbishBtn;
	
	/// <summary>
	/// Page count of the tab being shown. It is copied from fishPageCount or rubbishPageCount on
	/// tab switches, and downTujian uses it as the upper limit.
	/// </summary>
	private int pageCount;
	private int fishPageCount;
	private int rubbishPageCount;
	
	public UILabel currentPageLabel;
	public GameObject passEffect;
	public GameObject passEffectBack;
	public UILabel unLockFish;
	
	private User user;
	
	private MainData mainData;
	
	IList<string> list = new List<string>();	
	
	private GameObject selectItem;//選取的物件
	
	private bool isOpenInfo;
	private GameObject currentFishGrid;
	private GameObject currentRubbishGrid;
	
	/// <summary>
	/// Maps a page number, counted from 1, to how many entries that page holds. Both tables are
	/// filled once in getUserItems.
	/// </summary>
	private IDictionary<int,int> fishPages = new Dictionary<int,int>();
	private IDictionary<int,int> rubbishPages = new Dictionary<int,int>();
	private int oneFishPageCount = 25;
	private int oneRubbishPageCount = 20;
	
	/// <summary>
	/// The 1-based page of the active tab. Both tab switches reset it to 1.
	/// </summary>
	private int currentPage = 1;
	private float invokeShowTime = 0.2f;
	
	/// <summary>
	/// Owned items keyed by item style, taken from mainData.userItemsDic in getUserItems.
	/// </summary>
	private Dictionary<string,UserItems> dicMyFishes = new Dictionary<string, UserItems> ();
	
	void Awake ()
	{
		// These names are returned by noticeList and handled in receiveNotice.
		list.Add("tujian_swipe");
		list.Add("refresh_tujian");
		new MediatorCreate (this);
		mainData = (MainData)MainFacade.instance.RetrieveProxy("gamedata_proxy");
		user = mainData.user;
	}
	
	void Start () {
		getUserItems ();
	}
	
	/// <summary>
	/// Runs once from Start. It shows the owned-fish count and the catalogue total, builds the page
	/// tables for both tabs, draws page 1 of the fish tab, then sends "tujian_loaded".
	/// </summary>
	private void getUserItems() {
		dicMyFishes = mainData.userItemsDic;
		int count = 0;
		foreach (string key in dicMyFishes.Keys) {
			if(dicMyFishes[key].item_type == UserItemType.FISH){
				count++;
			}
		}
		unLockFish.text = count.ToString();
		allNum.text = LevelArrayJson.allTujian.Count.ToString();
		currentPageLabel.text = currentPage.ToString();
		// Ceiling division: 53 entries at 25 per page give 53/25 + 1 = 3 pages, and the last page
		// holds 53 % 25 = 3. 50 entries give exactly 2 full pages.
		fishPageCount = LevelArrayJson.allTujian.Count%oneFishPageCount>0?(LevelArrayJson.allTujian.Count/oneFishPageCount + 1):LevelArrayJson.allTujian.Count/oneFishPageCount;
		pageCount = fishPageCount;
		for(int i = 1; i <= fishPageCount; i++){
			if(i ==fishPageCount){
				int otherFishCount = LevelArrayJson.allTujian.Count%oneFishPageCount!=0?LevelArrayJson.allTujian.Count%oneFishPageCount:oneFishPageCount;
				fishPages.Add(i,otherFishCount);
			} else {
				fishPages.Add(i,oneFishPageCount);
			}
		}
		// Rubbish pages use the same rounding at 20 per page. For example, 45 entries give pages
		// of 20, 20 and 5, and an empty table gives no pages.
		rubbishPageCount = LevelArrayJson.rubbishManageDic.Count%oneRubbishPageCount>0?(LevelArrayJson.rubbishManageDic.Count/oneRubbishPageCount + 1):LevelArrayJson.rubbishManageDic.Count/oneRubbishPageCount;
		for(int i = 1; i <= rubbishPageCount; i++){
			rubbishPages.Add(i,i==rubbishPageCount&&LevelArrayJson.rubbishManageDic.Count%oneRubbishPageCount!=0?LevelArrayJson.rubbishManageDic.Count%oneRubbishPageCount:oneRubbishPageCount);
		}
		setFishPage();
		MainFacade.instance.SendNotification ("tujian_loaded");
	}
	
	public void passEffectEnd(){
		passEffect.gameObject.SetActive(false);
		passEffectBack.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Rebuilds the fish page as five rows of five items. Each row gets a background based on how
	/// many of its fish are owned and how many are gold.
	/// </summary>
	private void setFishPage(){
		if(currentFishGrid!=null) {
			Destroy(currentFishGrid);
		}
		GameObject fg = NGUITools.AddChild(tujianManage.tujianGrid.transform.parent.gameObject,tujianManage.tujianGrid);
		fg.transform.localPosition = tujianManage.tujianGrid.transform.localPosition;
		currentFishGrid = fg;
		for(int k = 0; k < 5; k++){//生产5个图鉴grid
			GameObject perfectGo = NGUITools.AddChild(fg,tujianManage.tujianPerfectGrid);
			perfectGo.name+=(k+1);
			int myHasFish = 0;
			int goldPhotoNum = 0;
			for(int i=1; i<=5;i++){
				GameObject item = NGUITools.AddChild(perfectGo,tujianManage.tujianItem);
				// Catalogue position of this cell; e.g. page 2, row k=1, column i=3 gives 3 + 5 +
				// 25 = 33. The position is mapped through sortTujianFishId to an allTujian index,
				// and the row stops at the first position that has none.
				int foot = i+k*5+(currentPage-1)*oneFishPageCount;
                if(!LevelArrayJson.sortTujianFishId.ContainsKey(foot)){
                    break;
                }
                int index = LevelArrayJson.sortTujianFishId[foot];
				string style = LevelArrayJson.allTujian[index].style;
				item.name = addZero(foot.ToString().Length) + foot;
				ItemFish it = item.GetComponent<ItemFish>();
				if(dicMyFishes.ContainsKey(style)){
					it.userItems = dicMyFishes[style];
					myHasFish++;
					if(it.userItems.item_level > 0){
						goldPhotoNum++;
					}
				} 
                // NoFish holds the allTujian index, which openTujianEnd parses back to identify
                // the fish.
                it.NoFish.text = index.ToString();
				item.SetActive(true);
			}
			// perfectBgs are shared by every page, and the background for row k is rewritten each
			// time a page is built.
			UISprite bg = tujianManage.perfectBgs[k].GetComponent<UISprite>();
			// Five owned fish that all have item_level above 0 give the perfect background with
			// its child shown. Five owned otherwise give "allget", and any missing fish gives
			// "noperfect". A row that was cut short cannot reach five.
			if(myHasFish == 5) {
				if(goldPhotoNum == 5) {
					bg.spriteName = "u_tujian_perfect";
					bg.transform.GetChild(0).gameObject.SetActive(true);
					bg.gameObject.SetActive(true);
				} else {
					bg.spriteName = "u_tujian_allget";
					bg.gameObject.SetActive(true);
				}
			} else {
				bg.spriteName = "u_tujian_noperfect";
				bg.gameObject.SetActive(true);
			}
			bg.MakePixelPerfect();
			perfectGo.SetActive(true);
			perfectGo.GetComponent<UIGrid>().repositionNow = true;
		}
		fg.GetComponent<UIGrid>().repositionNow = true;
		// The new grid becomes active only after invokeShowTime (0.2 s), in invokeShowFishPage,
		// which also refreshes the page arrows and the page label.
		Invoke("invokeShowFishPage",invokeShowTime);
	}
	
	/// <summary>
	/// passEffect marks that a next page exists and passEffectBack that a previous page exists;
	/// e.g. page 2 of 3 shows both and page 1 shows only passEffect. This check always uses the
	/// fish page count.
	/// </summary>
	private void pageBtnState(){
		if(fishPageCount == 1) {
			passEffect.SetActive(false);
			passEffectBack.SetActive(false);
		} else if(currentPage == 1) {
			passEffect.SetActive(true);
			passEffectBack.SetActive(false);
		} else if(currentPage == fishPageCount) {
			passEffect.SetActive(false);
			passEffectBack.SetActive(true);
		} else {
			passEffect.SetActive(true);
			passEffectBack.SetActive(true);
		}
	}
	
	private void invokeShowFishPage(){
		pageBtnState();
		currentFishGrid.SetActive(true);
		currentPageLabel.text = currentPage.ToString();
	}
	
	private void setRubbishPage(){
		if(currentRubbishGrid!=null) {
			Destroy(currentRubbishGrid);
		}
		GameObject fg = NGUITools.AddChild(tujianManage.rubbishGrid.transform.parent.gameObject,tujianManage.rubbishGrid);
		fg.transform.localPosition = tujianManage.rubbishGrid.transform.localPosition;
		currentRubbishGrid = fg;
		// Loops over the entry count stored for this page. Rubbish styles are "laji_" followed by
		// the 1-based catalogue position.
		for(int i=1; i<=rubbishPages[currentPage];i++){
			GameObject item = NGUITools.AddChild(fg,tujianManage.rubbishItem);
			int foot = i+(currentPage-1)*oneRubbishPageCount;
			string style = "laji_"+foot;
			item.name = addZero(foot.ToString().Length) + foot;
			ItemRubbish ir = item.GetComponent<ItemRubbish>();
			if(dicMyFishes.ContainsKey(style)){
				ir.userItems = dicMyFishes[style];
			} 
			ir.rubbishId = foot;
			item.SetActive(true);
		}
		fg.GetComponent<UIGrid>().repositionNow = true;
		Invoke("invokeShowRubbishPage",invokeShowTime);
	}
	
	private void invokeShowRubbishPage(){
		currentRubbishGrid.SetActive(true);
		currentPageLabel.text = currentPage.ToString();
	}
	
	/// <summary>
	/// Returns 4 minus length zeros, so item names pad to four digits: 7 becomes "0007" and 33
	/// becomes "0033".
	/// </summary>
	private string addZero(int length){
		string base1 = "0000";
		return base1.Substring(0,base1.Length-length);
	}
	
	//關閉
	private void close(){
		MainFacade.instance.SendNotification("tujian_panel",false);
	}
	
	//開啟簡介
	private void openTujian(GameObject go){
		// Swiping stays off until a "tujian_swipe" notification with false turns it back on.
		if(swipe!=null){
			swipe.enabled = false;
		}
		// isOpenInfo stops a second item from opening until "tujian_swipe" clears it.
		if(isOpenInfo==false){
			isOpenInfo=true;
			selectItem = go;
			ItemFish it = go.GetComponent<ItemFish>();
            // The first time a newly unlocked fish is opened, its per-style PlayerPrefs flag is
            // set to 0, the shared "tujian" counter drops by one and "tujian_click" is sent.
            if(it.isNew.activeSelf){
				PlayerPrefs.SetInt("fishtujian"+it.userItems.item_style,0);
				PlayerPrefs.SetInt("tujian",PlayerPrefs.GetInt("tujian")-1);
				MainFacade.instance.SendNotification("tujian_click");
                it.isNew.SetActive(false);
                it.fish.gameObject.SetActive(true);
            }
            // Depth is raised by 4 so the item draws above its neighbours, and openTujianEnd
            // lowers it again after the reverse tween.
            it.fish.depth = it.fish.depth+4;
            it.fishCol.depth = it.fishCol.depth+4;
			TweenPosition tp = go.GetComponent<TweenPosition>();
			// The position tween and its openTujianEnd callback are created on the first open
			// only; later opens replay the same tween.
			if(tp==null){
				// Subtracting the row and grid offsets gives a local target that places the item
				// at (0, 10) in the grid's parent space, provided the parents are unscaled.
				Vector3 tweenPosition = new Vector3(0,10,0)-go.transform.parent.localPosition-go.transform.parent.parent.localPosition;
				TweenPosition.Begin(go,0.2f,tweenPosition);
				tp = go.GetComponent<TweenPosition>();
				EventDelegate ed = new EventDelegate();
				ed.methodName = "openTujianEnd";
				ed.target = this;
				tp.onFinished.Add(ed);
			} else {
				tp.Play();
			}
            go.GetComponent<TweenScale>().Play();
		}
	}
	
	/// <summary>
	/// Runs when the item's position tween finishes in either direction. While isOpenInfo is set,
	/// it sends "tujian_info" with [true, allTujian index, whether the style is owned, item_level
	/// or 0]. After a reverse, it undoes the depth raise.
	/// </summary>
	public void openTujianEnd(){
		ItemFish itemfish = selectItem.GetComponent<ItemFish>();
		if(isOpenInfo){
			int id = int.Parse(itemfish.NoFish.text);
			object [] data = new object[4];
			data[0] = true;
			data[1] = id;
			if(dicMyFishes.ContainsKey(LevelArrayJson.allTujian[id].style)){
				data[2] = true;
			} else {
				data[2] = false;
			}
			data[3] = itemfish.userItems!=null?itemfish.userItems.item_level:0;
			MainFacade.instance.SendNotification("tujian_info", data);
		} else {
			itemfish.fish.depth = itemfish.fish.depth -4;
			itemfish.fishCol.depth = itemfish.fishCol.depth -4;
		}
	}
	
	private void openRubbish(GameObject go){
		if(swipe!=null){
			swipe.enabled = false;
		}
		object [] data = new object[2];
		data[0] = true;
		data[1] = go.GetComponent<ItemRubbish>().rubbishId;
		MainFacade.instance.SendNotification("rubbish_info",data);
	}
	
	private void showRubbish(){
		// A tab switch resets to page 1. The disabled tab button marks the active tab for
		// upTujian, downTujian and "refresh_tujian", and the depth swap brings that tab's sprite
		// to the front.
		pageCount = rubbishPageCount;
		currentPage = 1;
		currentPageLabel.text = currentPage.ToString();
		fishBtn.isEnabled = true;
		rubbishBtn.isEnabled = false;
		rubbishBtn.tweenTarget.GetComponent<UISprite>().depth = 1;
		fishBtn.tweenTarget.GetComponent<UISprite>().depth = -1;
		tujianManage.fish.SetActive(false);
		tujianManage.rubbish.SetActive(true);
		setRubbishPage();
	}
	
	private void showFish(){
		pageCount = fishPageCount;
		currentPage = 1;
		currentPageLabel.text = currentPage.ToString();
        // Recounts owned fish from dicMyFishes each time this tab is shown.
        unLockFish.text = new List<UserItems>(dicMyFishes.Values).FindAll(u => u.item_type == UserItemType.FISH).Count.ToString();
		rubbishBtn.isEnabled = true;
		fishBtn.isEnabled = false;
		fishBtn.tweenTarget.GetComponent<UISprite>().depth = 1;
		rubbishBtn.tweenTarget.GetComponent<UISprite>().depth = -1;
		tujianManage.fish.SetActive(true);
		tujianManage.rubbish.SetActive(false);
		setFishPage();
	}
	
	void trade(){
		MainFacade.instance.SendNotification("input_code",true);
		if(swipe!=null){
			swipe.enabled = false;
		}
	}
	
	public void receiveNotice (PureMVC.Interfaces.INotification notification)
	{
		switch (notification.Name) {
		case "tujian_swipe":
			// The body is a bool, and false re-enables swiping. In every case the open item is
			// released and its position and scale tweens are reversed.
			bool isSwype = (bool)notification.Body;
			if(isSwype==false){
				if(swipe!=null){
					swipe.enabled = true;
				}
			}
			isOpenInfo=false;
			if(selectItem!=null){
				selectItem.GetComponent<TweenPosition>().PlayReverse();
				selectItem.GetComponent<TweenScale>().PlayReverse();
			}
			break;
		case "refresh_tujian":
			// Redraws only the active tab's page, identified by whichever tab button is disabled.
			if(fishBtn.isEnabled==false){
				setFishPage();
			}
			if(rubbishBtn.isEnabled==false){
				setRubbishPage();
			}
			break;
		}
	}
	
	public IList<string> noticeList ()
	{
		return list;
	}
	private void OnSwipe (SwipeGesture gesture)
	{
		// A downward move (negative y) goes back a page, and any other swipe goes forward.
		if(gesture.Move.y<0){
			Debug.Log("page-1");
			upTujian();
		} else {
			Debug.Log("page+1");
			downTujian();
		}
	}
	
	public void upTujian(){
		if(currentPage-1>0){
			currentPage--;
			// An enabled rubbish button means the fish tab is active.
			if(rubbishBtn.isEnabled) {
				setFishPage();
			} else {
				setRubbishPage();
			}
			NGUITools.PlaySound(Resources.Load("sounds/book",typeof(AudioClip)) as AudioClip).volume = GameMain.soundVol;
		} 
	}
	
	public void downTujian(){
		// Stops at pageCount, so on the last page nothing is redrawn and no sound plays.
		if(currentPage+1<=pageCount){
			currentPage++;
			if(rubbishBtn.isEnabled) {
				setFishPage();
			} else {
				setRubbishPage();
			}
			NGUITools.PlaySound(Resources.Load("sounds/book",typeof(AudioClip)) as AudioClip).volume = GameMain.soundVol;
		}
	}
	
	void breed(){
		MainFacade.instance.SendNotification("breeding",true);
	}
}
