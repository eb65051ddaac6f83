/*
 * Shows the score leaderboard. Start fills the player's own row from the shared user. rankInfo
 * reads a server reply, sorts the friends by descending score and clones one PlayerInfo row per
 * entry into a new grid. It records the player's rank and stores its text in PlayerPrefs, GameMain
 * and the Weibo component. The page and tab buttons destroy the current grid and, after cancelling
 * any pending call, schedule delayScoresList or delayDistanceList by name 0.3 seconds later.
 */
using UnityEngine;
using System.Collections.Generic;

using PureMVC.Patterns;
using System;
using SimpleJSON;

public class RankListScript : MonoBehaviour {

	public GameObject playerClone1;


	public GameObject playerGridClone;
	private GameObject currentGrid;

	public GameObject[] topImgs;
	private int topIndex; 
	
	/// <summary>
	/// currentPage is moved by the left and right buttons and reset to 1 when a tab is chosen.
	/// </summary>
	private int currentPage = 1;
	private int firstPage = 7;
	private int onePageCount = 10;
	private int pageCount = 1;

	//private rank type
	private enum rankType
	{
		length=0,
		score
	};
	/// <summary>
	/// The score tab is the default; distanceList and scoreList switch it.
	/// </summary>
	private rankType currentType = rankType.score;//button click to switch rank list

	public MineInfo mineInfo;
	
	public GameObject oneTimes;
	
	/// <summary>
	/// Stays 0 until toRank finds the user's id in the list, so the own row shows 0 until then.
	/// </summary>
	private int mineRank;
	private int iLength;

	private User playerMine;

	//scores sort util
	public int scoresList(UserFriend player1,UserFriend player2) {  
		if (player1.scores == player2.scores) {
			return 0;
		}
		if (player1.scores <= player2.scores) {
			return 1;
		}
		return -1;
	}

	//length sort util
	public int lengthList(User player1,User player2) { 
		return -1;
	}

	// Use this for initialization
	void Awake () {
		topImgs [0].SetActive (true);
	}
	
	private User user;
	
	void Start(){
		user = ((MainData)MainFacade.instance.RetrieveProxy ("gamedata_proxy")).user;
		
		
         mineList ();
	}
	
	public GameObject nonConnect;
	
	private void rankInfo(string json){
		
		// A "continue" reply hides the own row and shows the nonConnect object; any other reply is
		// parsed as JSON.
		if (json.Equals("continue")) {
		 	mineInfo.gameObject.SetActive(false);
			nonConnect.SetActive(true);
		} else {
		MainFacade.instance.SendNotification ("connection_panel", false);
		JSONNode rankJson = JSON.Parse(json);
		
		List<UserFriend> lstlist = EncapsulateUser.getFriendUser(rankJson["users"]);
		// Sorting must come before toRank because each row's rank is its index plus one.
		lstlist.Sort (this.scoresList);
		string rankText;
		this.toRank (lstlist,currentType);
		
		// Ranks above 99 show as "99+": 120 gives "99+", 42 gives "42".
		if (mineRank > 99) {
			rankText = "99+";
		}else{
			rankText = mineRank.ToString();
		}
		
		
		PlayerPrefs.SetString("rank", rankText);
		GameMain.tileRank = rankText;
		
		Weibo weiboCall = GameMain.weibo.GetComponent<Weibo>();
		weiboCall.setTileRank(rankText);
		
		
		string I18Nname = EncapsulateUser.Unicode2Chinese(PlayerPrefs.GetString ("name"));
		

		
		// Called after toRank so that mineRank holds the newly found rank.
		this.mineList();
		}
	}
	
	private void mineList(){
		
		switch (currentType) {
				case rankType.score:
						if (mineRank > 99) {
							mineInfo.rank.text = "99+";
						}else{
							mineInfo.rank.text = mineRank.ToString();
						}
						
						
						mineInfo.name.text = user.nickname;
						mineInfo.score.text = user.scores.ToString();
						// A score of 0 shows the oneTimes object instead of enabling the score
						// label.
						if (user.scores == 0) {
							oneTimes.SetActive(true);
						}else{
							
							mineInfo.score.gameObject.SetActive(true);
						}
						
					break;
				case rankType.length:
						
					break;
		}
	}
	
	private void toRank(List<UserFriend> list,rankType type){
		// The new grid is cloned from the template as its sibling, at the same local position; the
		// button handlers destroy the previous grid.
		currentGrid = NGUITools.AddChild (this.playerGridClone.transform.parent.gameObject, playerGridClone);
		currentGrid.transform.localPosition = playerGridClone.transform.localPosition;
		for (int i = 0; i < list.Count; i++) {

			PlayerInfo playerinfo = NGUITools.AddChild(currentGrid,playerClone1).GetComponent<PlayerInfo>();
			playerinfo.rank.GetComponent<UILabel>().text = (i+1).ToString();
			
			// Indices 0 to 2 get gold, silver and copper crowns, and their number label is hidden.
			switch (i) {
				case 0:
					playerinfo.crown.spriteName= "u_crown_gold";
					playerinfo.crown.MakePixelPerfect();
					playerinfo.crown.gameObject.SetActive(true);
					playerinfo.rank.SetActive(false);
					break;
				case 1:
					playerinfo.crown.spriteName= "u_crown_silver";
					playerinfo.crown.MakePixelPerfect();
					playerinfo.crown.gameObject.SetActive(true);
					playerinfo.rank.SetActive(false);
					break;
				case 2:
					playerinfo.crown.spriteName= "u_crown_copper";
					playerinfo.crown.MakePixelPerfect();
					playerinfo.crown.gameObject.SetActive(true);
					playerinfo.rank.SetActive(false);
					break;
			}
			
			// The empty-nickname check comes first, so the player's own row with an empty nickname
			// shows text 1258 and leaves mineRank unchanged.
			if (list[i].nickname.Equals (string.Empty)) {
				playerinfo.playerName.text = I18N.text(1258);
			}else if (list[i].user_id.Equals(user.user_id)) {
				mineRank = i+1;
				playerinfo.playerName.text = user.nickname;
			}else{
				
				playerinfo.playerName.text = EncapsulateUser.Unicode2Chinese(list[i].nickname);
			}
			
			
			this.recordType(playerinfo  ,list[i],type);
			
			
			// Names each row with its index padded to six digits, so index 7 becomes "000007" and
			// index 12 becomes "000012"; names of equal width sort in index order.
			playerinfo.name = paddingZero(6-i.ToString().Length)+i.ToString();
			
			playerinfo.gameObject.SetActive(true);
		}
		// Asks the UIGrid to lay out the newly added rows.
		currentGrid.GetComponent<UIGrid>().repositionNow = true;
	}
	
	private void recordType(PlayerInfo playerinfo ,UserFriend p,rankType type){
		switch (type) {
				case rankType.score:
						playerinfo.scores.text = p.scores.ToString();
					break;
				case rankType.length:
						
					break;
		}
	}

	private void leftButton(){
		currentPage--;
		
		Destroy (this.currentGrid);
		
		if (currentType == rankType.score){
			
			this.CancelInvoke ("delayScoresList");
			this.Invoke ("delayScoresList", 0.3f);
			
		} else if (currentType == rankType.length) {
			
			this.CancelInvoke ("delayDistanceList");
			this.Invoke ("delayDistanceList", 0.3f);
		}

	}

	private void rightButton(){
		currentPage++;
		
		Destroy (this.currentGrid);
		
		if (currentType == rankType.score){
			
			this.CancelInvoke ("delayScoresList");
			this.Invoke ("delayScoresList", 0.3f);
			
		} else if (currentType == rankType.length) {
			
			this.CancelInvoke ("delayDistanceList");
			this.Invoke ("delayDistanceList", 0.3f);
		}
	}
	
	/// <summary>
	/// Returns length zeros; a length of zero or less returns an empty string.
	/// </summary>
	private string paddingZero(int length){
		string str = string.Empty;
		for (int i = 0; i < length; i++) {
			str = str+"0";
		}
		return str;
	}
	
	private void distanceList(){
		
		currentPage = 1;
		Destroy (this.currentGrid);
		
		currentType = rankType.length;
		
		this.mineList ();
		
		this.CancelInvoke ("delayScoresList");
		this.Invoke ("delayDistanceList", 0.3f);
	}
	
	
	private void scoreList(){
		
		currentPage = 1;
		Destroy (this.currentGrid);
		
		currentType = rankType.score;
		
		this.mineList ();
		this.CancelInvoke ("delayDistanceList");
		this.Invoke ("delayScoresList", 0.3f);

	}

	private void close() {
		MainFacade.instance.SendNotification ("rank_list", false);
	}

	private void start(){
		// Sets the limited game mode before asking to spend the endless-mode strength.
		GameData.gameModelLimit = true;
		MainFacade.instance.SendNotification("use_strength",GameData.endless_str);
	}
	
	
	public void editName () {

		MainFacade.instance.SendNotification("input_nickname_panel",true);
	}
}
