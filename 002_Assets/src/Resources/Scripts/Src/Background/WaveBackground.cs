/*
 * Scrolls a background layer down and keeps adding decoration strips above the screen as it moves.
 * Awake registers for "reach_finish" through MediatorCreate and chooses when the big fish appears.
 * Each frame, Update moves the layer and, in limit mode, derives GameData.currentBg from distance.
 * Each time the layer has moved one strip height, Update calls createWave. createWave instantiates
 * prefabs for the current background, createGStar thins and jitters their stars, and reposition
 * puts the new pieces above the screen with a draw depth. Pieces that fall far below the screen
 * are destroyed.
 */
using System;
using UnityEngine;
using PureMVC.Interfaces;
using System.Collections.Generic;

public class WaveBackground : MonoBehaviour, IPanel {
	
	public GameObject[] skyBgGrid;
	public GameObject[] starBgGrid;
	public GameObject starBg;
	public GameObject seaBg;
	public GameObject bigFish;
	
	private bool mReposition = false;
	private IList<String> list = new List<String>();
	/// <summary>
	/// Counts placed pieces. Its negative becomes the UIPanel depth, so each new piece draws below
	/// the previous one.
	/// </summary>
	private float increaseZ;

	private GameObject addWave;
	private GameObject addConstellation;
	private GameObject addStone;
	private GameObject addCloud;
	
	private float addCtr = 2f;
	/// <summary>
	/// Added to removeCtr after each placement: 4 for new-player and star strips, 2 for sky strips,
	/// otherwise the last value set.
	/// </summary>
	private float detalAdd = 1.0f;
	/// <summary>
	/// Starts at the child count in Awake and grows by detalAdd with each strip placed by
	/// reposition.
	/// </summary>
	private int removeCtr = 0;
	private int windCtr = 0;
	private bool isEnd = false;

	private bool isEndBg = false;
	/// <summary>
	/// Local Y at the last spawn. Once the layer is one strip height below it, another strip is
	/// made.
	/// </summary>
	private float initBgY;
	/// <summary>
	/// Strip spacing indexed by currentBg: 0 gives 150 and 1 gives 100. New players always use 150.
	/// </summary>
	private float[] bgItemHeight = new float[] {150, 100};	
	public GameObject newPlayerBgStar;

	/// <summary>
	/// Write-only switch: true sets mReposition and enables the component, while false does
	/// nothing.
	/// </summary>
	public bool repositionNow
	{
		set {
			if(value){
				mReposition = true;
				enabled = true;
			}
		}
	}
	void Awake()	{
		list.Add("reach_finish");
		MediatorCreate mc = new MediatorCreate(this);
		initBgY = transform.localPosition.y;
		if(GameData.isNewPlayer)
		{
			transform.GetChild(0).gameObject.SetActive(true);
		}
		// Counted after the optional first child is activated, so every existing child is
		// included.
		removeCtr = transform.childCount;
		enabled = true;
		
		// Limit mode uses BIG_FISH_APPEAR[0]. Otherwise only levels where currentGameLevel % 6 is
		// 0, such as 6 or 12, use [1]; the rest get -1, the same value Update writes once the fish
		// is launched.
		if(GameData.gameModelLimit){
			bigFishAppearLength = ViewConstants.BIG_FISH_APPEAR[0];
		} else {
			if(GameData.currentGameLevel%6 == 0){
				bigFishAppearLength = ViewConstants.BIG_FISH_APPEAR[1];
			} else {
				bigFishAppearLength = -1;
			}
		}
	}
	
	void Start () {
		// In limit mode no strip is made here; the first one waits for Update's distance check.
		if(!GameData.gameModelLimit)
		{
			createWave();
		}
		thisTran = transform;
	}
	
	void Update () {
		if (!GameMain.isPause) {
			thisTran.Translate(new Vector3(0, -CameraData.speed * Time.deltaTime, 0));
		}

		if(GameData.gameModelLimit)
		{
			// moveDistance is an integer, so integer division gives -1 below 100, 0 from 100 to
			// 199 and 1 from 200 on, capped at 1.
			GameData.currentBg = InGameStatisScript.moveDistance / 100 - 1;
			if(GameData.currentBg >= 1)
			{
				GameData.currentBg = 1;
			}
		}

		// Matches on exact equality, so the fish starts on the frame moveDistance equals the
		// chosen length. Setting the value to -1 stops it from starting again. MoveBy then slides
		// it -10 in x over 50 seconds.
		if(InGameStatisScript.moveDistance == bigFishAppearLength)
		{	
			bigFish.GetComponent<SingleBg>().enabled = true;
			iTween.MoveBy(bigFish, iTween.Hash("x", -10, "easetype", iTween.EaseType.linear,"time", 50));
			bigFishAppearLength = -1;
		}
		if (!GameData.isNewPlayer)
		{
			// At -1 no strips are made. bgItemHeight has only two entries, so currentBg must be 0
			// or 1 when this index runs.
			if (GameData.currentBg > -1)
			{
				// Example: with initBgY 0 and local Y now -151 at currentBg 0, 151 >= 150, so a
				// strip is made and initBgY becomes -151.
				if (initBgY - transform.localPosition.y >= bgItemHeight[GameData.currentBg])
				{
					initBgY = transform.localPosition.y;
					createWave();
				}
			}
		}
		else
		{
			if (initBgY - transform.localPosition.y >= bgItemHeight[0])
			{
				initBgY = transform.localPosition.y;
				createWave();
			}
		}
		
		// Publishes a star style per background: -1 gives 1, 0 gives 4 and 1 gives 5. Any other
		// value leaves it unchanged.
		switch (GameData.currentBg) {
			case -1:
				starStyle = 1;
				break;
			case 0:
				starStyle = 4;
				break;
			case 1:
				starStyle = 5;
				break;
		}
		
		// Removes at most one piece per frame: the first child, once its screen Y is below -300.
		if(transform.childCount >0){
			Vector3 firstChildvector = GameMain.currentCamera.WorldToScreenPoint(transform.GetChild(0).position);
			if(firstChildvector.y < -300)
			{
				Destroy(transform.GetChild(0).gameObject);
			}			
		}
	}
	
	/// <summary>
	/// Instantiates one strip's prefabs for the current mode into addWave, addConstellation,
	/// addStone and addCloud, which reposition then reads to place the pieces.
	/// </summary>
	private void createWave()
	{
		if(GameData.isNewPlayer)
		{
			detalAdd = 4.0f;
			addWave = NGUITools.AddChild(gameObject, newPlayerBgStar);
			createGStar("g_newplay_lizi");
		}
		
		else if (GameData.currentBg == 1) {
			detalAdd = 4.0f;
			addWave = NGUITools.AddChild(gameObject, starBgGrid[0]);
			addConstellation = NGUITools.AddChild(gameObject, starBgGrid[1]);
			Transform tempT = addConstellation.transform.GetChild(0).GetChild(0);
			UISprite us = tempT.GetComponent<UISprite>();
			// Integer Range excludes 12, so the constellation sprite name is "0" to "11".
			us.spriteName = UnityEngine.Random.Range(0,12)+"";
			us.MakePixelPerfect();
			createGStar("g_star");
			
			// One strip in eight gets a stone. Otherwise addStone is cleared so reposition does
			// not move the previous stone again.
			if (UnityEngine.Random.Range(0, 8) == 0) {
				addStone = NGUITools.AddChild(gameObject, starBgGrid[2]);
				Transform tempStone = addStone.transform.GetChild(UnityEngine.Random.Range(0, addStone.transform.childCount));
				tempStone.localPosition = new Vector3(tempStone.localPosition.x + UnityEngine.Random.Range(-50.0f, 50.0f),
				                                      tempStone.localPosition.y + UnityEngine.Random.Range(-30.0f, 30.0f), 0);
				tempStone.gameObject.SetActive(true);
			} else {
				addStone = null;
			}
			// In limit mode the first star strip adds one ColorTween to starBg; isEndBg stops it
			// from being added a second time.
			if(!isEndBg && GameData.gameModelLimit){
				isEndBg = true;
				starBg.AddComponent<ColorTween>();
			}
		} else if (GameData.currentBg == 0) {
			addWave = NGUITools.AddChild(gameObject, skyBgGrid[0]);
			detalAdd = 2.0f;
			
			// Shows one of the first three children and turns the strip 0, 180 or 360 degrees
			// about Y, so it is mirrored about one time in three.
			addWave.transform.GetChild(UnityEngine.Random.Range(0, 3)).gameObject.SetActive(true);
			int tempRotaY = UnityEngine.Random.Range(0, 3);
			addWave.transform.localRotation = Quaternion.Euler(0, 180 * tempRotaY, 0);
			if(seaBg != null){
				seaBg.GetComponent<SingleBg>().enabled = true;
			}
			
			// Same one-in-eight roll as stones; clearing addCloud keeps reposition from moving an
			// older cloud.
			if (UnityEngine.Random.Range(0, 8) == 0) {
				addCloud = NGUITools.AddChild(gameObject, skyBgGrid[1]);
				Transform tempCloud = addCloud.transform.GetChild(UnityEngine.Random.Range(0, addCloud.transform.childCount));
				tempCloud.localPosition = new Vector3(tempCloud.localPosition.x + UnityEngine.Random.Range(-50.0f, 50.0f),
				                                      tempCloud.localPosition.y + UnityEngine.Random.Range(-30.0f, 30.0f), 0);
				tempCloud.gameObject.SetActive(true);
			} else {
				addCloud = null;
			}
		} else if (GameData.currentBg == 5) {
		}
		reposition();
	}
	
	private void createGStar(string starType)
	{
		// childCount minus Range(0, childCount + 1) lies between 0 and childCount. For example, 5
		// children and a roll of 2 remove 3 stars.
		int removeStar = addWave.transform.childCount - UnityEngine.Random.Range(0, addWave.transform.childCount+1);
		
		for(int i = 0; i < removeStar; i++)
		{
			Transform star = addWave.transform.GetChild(UnityEngine.Random.Range(0, addWave.transform.childCount));
			// Destroy only takes effect at the end of the frame, so the star is detached first.
			// Otherwise it would still be counted and could be picked again.
			star.parent = null;
			Destroy(star.gameObject);
		}
		
		if(addWave.transform.childCount > 0)
		{
			int forCount = addWave.transform.childCount;
			for(int i=0; i<forCount; i++)
			{
				Transform tempStar = addWave.transform.GetChild(i);
				// Each remaining star shifts by up to ±50 in x and ±30 in y, and its first child
				// gets a sprite named starType followed by 1, 2 or 3.
				tempStar.localPosition = new Vector3(tempStar.localPosition.x + UnityEngine.Random.Range(-50.0f, 50.0f),
			                                     tempStar.localPosition.y + UnityEngine.Random.Range(-30.0f, 30.0f), 
			                                     tempStar.localPosition.z);
				
				 UISprite us = tempStar.GetChild(0).GetComponent<UISprite>();
				 us.spriteName = starType+UnityEngine.Random.Range(1,4)+"";
				us.MakePixelPerfect();
			}
		}
	}

	/// <summary>
	/// With no addWave yet, lays out every active child on a staggered grid, each with its own
	/// UIPanel depth. Otherwise it places the newest strip pieces at a point above the screen and
	/// randomly keeps or drops some of them.
	/// </summary>
	private void reposition() {
		mReposition = false;
		int row1 = -2,row2 = -6;
		if(addWave == null){
			for (int i = 0; i < transform.childCount; ++i) {
				Transform t = transform.GetChild(i);
				if (!NGUITools.GetActive(t.gameObject))continue;
				float z = t.localPosition.z + increaseZ;
				Vector3 mPos = new Vector3(row1*71.5f,row2*71.5f,z);
				if (Application.isPlaying)	{
					t.localPosition = mPos;
					t.gameObject.AddComponent<UIPanel>().depth = -(int)increaseZ;
				}
				// (row1 + 1) > -1 is true only when row1 is -1, so columns alternate -2, -1, -2,
				// and so on, while row2 climbs one per child.
				row1 = (row1 +1) > -1?-2:-1 ;
				row2++;
				increaseZ ++;
			}
		} else {
			row1 = (row1+removeCtr - 1)%2==0?-2:-1;
			row2 = row2 + removeCtr - 1;
			float firstZ = addWave.transform.localPosition.z + increaseZ;
			// Converts screen point (0, Screen.height + 200, 0) to world space as the spawn
			// position for this strip.
			Vector3 pos = GameMain.currentCamera.ScreenToWorldPoint(new Vector3(0,Screen.height+200,0));
			bool isBg1 = false;
			bool isBg2 = false;
			if (GameData.currentBg == 0)			
			{
				addWave.transform.position = pos;
				//不管白天黑夜，天空的那片云都需要靠右
				addWave.transform.localPosition = new Vector3(360,addWave.transform.localPosition.y , 0);
				if(addCloud != null){
					addCloud.transform.position = pos;
				}
				isBg1 = true;
			} else if(GameData.currentBg == 1){
				addWave.transform.position = pos;
				if(addStone != null){
					addStone.transform.position = pos;
				}
				isBg2 = true;
			}
			else {
				addWave.transform.position = pos;
				// Any other background is placed 300 units lower in local Y than the spawn point.
				addWave.transform.localPosition = new Vector3(addWave.transform.localPosition.x, 
					addWave.transform.localPosition.y - 300, 0);
			}
			
			if(isBg1){
				// Sky strips survive one time in three (a roll of 1 out of 0 to 2) and are
				// destroyed otherwise.
				if(UnityEngine.Random.Range(0, 3) == 1){
					addWave.SetActive(true);
				} else {
					GameObject.Destroy(addWave);
				}
			} else if(isBg2){
				addWave.SetActive(true);
				
				// The constellation is shown one time in twenty, at a random local x from 180 to
				// 540 with depth -increaseZ; otherwise it is destroyed.
				if(UnityEngine.Random.Range(0, 20) == 1){
					addConstellation.transform.position = pos;
					addConstellation.transform.localPosition = new Vector3(UnityEngine.Random.Range(180.0f, 540.0f), 
					                                                       addConstellation.transform.localPosition.y, 0);
					addConstellation.gameObject.AddComponent<UIPanel>().depth = (int)-increaseZ;
					addConstellation.SetActive(true);
				}
				else {
					GameObject.Destroy(addConstellation);
				}
			} else
			{
				addWave.SetActive(true);
			}
			increaseZ ++;
			removeCtr += (int)detalAdd;
		}
	}
	
	/// <summary>
	/// Handles "reach_finish" by setting isEnd; any other name is ignored.
	/// </summary>
	public void receiveNotice(INotification notification){
		switch(notification.Name)
		{
		   case "reach_finish":
				isEnd = true;
			break;
		}
	}
	/// <summary>
	/// Holds only "reach_finish", added in Awake.
	/// </summary>
	public IList<String> noticeList(){
		return list;
	}
	
	/// <summary>
	/// Static value written each frame by Update from currentBg; starts at 1.
	/// </summary>
	public static int starStyle = 1;
	
	private int _index;
	
	/// <summary>
	/// Distance at which the big fish starts moving; -1 when there is none or it has already
	/// started.
	/// </summary>
	private int bigFishAppearLength;
	
	private Transform thisTran;
	
	private Transform tempT;
}
