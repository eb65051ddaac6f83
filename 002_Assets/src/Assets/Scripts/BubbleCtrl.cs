/*
 * Handles the player bubble's collisions with scene items. OnTriggerEnter sorts each hit by the
 * item's itemType and fishType: "i" items apply buffs or rewards, "r" stars drive combo scoring,
 * "f" fish are counted and "k" hazards cost HP. Eaten items are moved beside the bubble by
 * eatTween, which hands the previously eaten one to onDel for destruction. Results leave mostly as
 * notifications through MainFacade (score_add, star_miss, complete_level, revice_panel, game_over)
 * and as writes to static state in GameData, BuffData and BossData. gameOver builds the
 * ScoreStatis summary from the star counter and the fish collection.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;
using PureMVC.Patterns;

public class BubbleCtrl : MonoBehaviour
{
		public Transform items;
    /// 刚刚吃过的鱼存储起来，等后面食物超出泡泡就实例化去掉
    Dictionary<string, GameObject> eatDic = new Dictionary<string, GameObject> ();
		//当前的吃的物体id，与上一个对比，如果不一样就把那个物体扔到后面
		string currentId;
		//泡泡运动和震动
		TweenPosition bubbleTween;
		//泡泡身体
		public Transform bubbleView;
		BubbleAnimation bubbleParentAni;

		public BubbleFace faceScript;
		public GameObject rushShell;
		public GameObject rushBg;
		public GameObject effectBody;
		//当前一次积分
		private int currentSocres;
		/// 当前存储吃过的星星数
		private int currentStar;
		//脸被更换后持续时间
		float faceDefault;
		//连续吃星星
		int bosscomingTimes;
		//用来比较的星星属性
		string lastStar;
		//当前吃到第几个星星
		int comboCount;
		//组件：主要是动画：多三位一体的动画：为什么不做一块啊：因为渲染顺利
		public GameObject comboCompoment;
		public GameObject rewardScore;
		//死亡
		bool isDied;
		//表现
		int comboNum;
		//倒计时
		public GameObject timeDown;
		AudioClip max_ac;
		AudioClip starfish_max_ac;
		AudioClip starfish_ac;
		MainData mainData;

		private float aph = 0.4f;
    /// 在此基础上加1；不变
    int bossDiffNum = 1;

    /// 最大的连击
    int bestComboHit = 1;

    /// <summary>
    /// Target star count parsed from a "Counter&lt;n&gt;" trigger's name; while it is -1 it never
    /// matches comboNum, which is at least 1 when compared.
    /// </summary>
    int needNum = -1;

    /// <summary>
    /// onDelItem is subscribed with onDel right before each invoke and onDel unsubscribes itself,
    /// so each invoke runs one deletion.
    /// </summary>
    public delegate void OnDelItem(string itemId);
    private event OnDelItem onDelItem;
    /// <summary>
    /// Loads the three clips from Resources, caches the tween and animation found on bubbleView,
    /// and fetches the MainData proxy; bubbleView must be assigned in the scene before Awake runs.
    /// </summary>
    void Awake ()
    {
        max_ac = Resources.Load("sounds/max", typeof(AudioClip)) as AudioClip;
        starfish_max_ac = Resources.Load("sounds/starfish_max", typeof(AudioClip)) as AudioClip;
        starfish_ac = Resources.Load("sounds/starfish", typeof(AudioClip)) as AudioClip;
        ScoreData sd = (ScoreData)MainFacade.instance.RetrieveProxy("scoredata_proxy");
        bubbleTween = bubbleView.GetComponent<TweenPosition>();    
        bubbleParentAni = bubbleView.GetComponent<BubbleAnimation>();
        //注意important：判定范围
        GetComponent<SphereCollider>().radius = 80;
			mainData = (MainData)MainFacade.instance.RetrieveProxy("gamedata_proxy");
    }

		void Start(){
			// Seeds the streak comparison with the sprite name of the last eaten star style, so a
			// matching first star raises comboCount from 0 to 1 without sending star_miss.
			lastStar = "r_r"+GameData.eatedStarStyleI+"_c1";
		}
		/// <summary>
		/// Ignores colliders whose parent is the items container and any hit while the into_water
		/// buff is active; the item logic below runs only when the collider's parent carries
		/// ItemCtrl.
		/// </summary>
		void OnTriggerEnter (Collider other)
    {
			//泡泡撞击到次数（血量）：瞬间解决掉吃到的鱼
			if (other.transform.parent != items&&!BuffData.currentBuff.Equals("into_water")) {
				GameObject obj = other.gameObject;
				GameObject pObj = other.transform.parent.gameObject;
				// A "Counter<n>" trigger sets needNum to n and restarts comboNum, so "Counter12"
				// makes the twelfth following star the target; int.Parse throws if the suffix is
				// not an integer.
				if (other.name.StartsWith ("Counter")) {
					needNum = int.Parse(other.name.Replace("Counter", string.Empty));	
					comboNum =0;
					BotColliderCtrl.groupIsMiss = false;
					Destroy (other.gameObject);
				}
				if (other.name.Equals ("rainbowEnd")) {
						GamePlayScript.enterMilestone = false;
				}
					ItemCtrl itemCtrl = pObj.GetComponent<ItemCtrl> ();
					if (itemCtrl != null) {
				// ItemView is read from the collider's own object, while ItemCtrl sits on its
				// parent.
				ItemView itemView = obj.GetComponent<ItemView> ();
						UISprite face = itemView.face;					
				UISprite style = itemView.style;
						
							//特殊物体
							bubbleParentAni.setShakeIntensely ();
							switch (itemView.itemType) {
							case "i":
								// refreshBuff runs for every "i" item before a case assigns a new
								// buff; i_i3 assigns none.
								BuffData.refreshBuff();
								switch (itemView.fishType) {
								case "i_i4":
									BuffData.currentBuff = "chained";
									// Chained buff springs the bubble toward the item named by
									// _NextFishId, but only if it is still in senceDic and its
									// screen y is more than 100 pixels below the top edge, e.g.
									// under 980 on a 1080-pixel-tall screen.
									if (itemCtrl.fishData._NextFishId != null && GamePlayScript.senceDic.ContainsKey(itemCtrl.fishData._NextFishId)) {
										Vector3 pos = GameMain.currentCamera.WorldToScreenPoint(GamePlayScript.senceDic[itemCtrl.fishData._NextFishId].transform.position);
										if (pos.y < Screen.height - 100) {				
											GameObject nextObj = GamePlayScript.senceDic[itemCtrl.fishData._NextFishId];
											toNextObj(nextObj);
										}
									}
											break;
										case "i_i6":
											BuffData.currentBuff = "invincible";
											break;
										case "i_i7":
											BuffData.currentBuff = "double_score";
											break;
										case "i_i3":
											break;
											//吃到星形贝壳：直接通关：但是吃到贝壳会停止产生食物
										case "i_i10":
											// Disabling the collider first keeps the shell from
											// triggering again before Destroy takes effect at the
											// end of the frame.
											other.GetComponent<Collider>().enabled = false;
											GameData.getReward = true;
											MainFacade.instance.SendNotification ("eat_shell", itemCtrl.transform.position);
							Destroy (itemCtrl.gameObject);
							NGUITools.PlaySound(max_ac, GameMain.soundVol);
													// An evaluation of 2 or more sets isSuccessLevel to
													// 2, which later selects the starfish_max sound for
													// stars.
													if (GameData.evaluation >= 2) {
														GameData.isSuccessLevel = 2;
													}	
													// Completes the level when the last formation
													// group's eaten count equals its required count.
													if(GameData.lastFormation&&GameData.currentEatNum[GameData.lastFormationGroup] == GameData.currentFormation[GameData.lastFormationGroup]){
														MainFacade.instance.SendNotification("complete_level");
													}
											break;
										case "i_i50":
							other.GetComponent<Collider>().enabled = false;
												// Removes the two movement components, then restarts
												// the box's TweenPosition from where the box is now.
												UnityEngine.Object.Destroy(itemCtrl.GetComponent<GroupMoves>());
												UnityEngine.Object.Destroy(itemCtrl.GetComponent<LineMove>());
														TweenPosition tp = itemCtrl.GetComponent<TweenPosition>();
														tp.from = itemCtrl.transform.localPosition;
														tp.enabled = true;

														string boxId = "i_i50_c1";
														// Adds one i_i50_c1 reward to the user's items,
														// creating the entry with num 1 on first pickup,
														// then saves the whole dictionary as JSON under the
														// userItems PlayerPrefs key.
														if (mainData.userItemsDic.ContainsKey(boxId)) {
																mainData.userItemsDic [boxId].num++;
														} else {
															UserItems menuItem = new UserItems();
															menuItem.user_id = mainData.user.user_id;
															menuItem.item_style = boxId;
															menuItem.item_type = UserItemType.REWARD;
															menuItem.num = 1;
															mainData.userItemsDic.Add (boxId,menuItem);
														}
														GameData.getRewardBoxCount ++;
														PlayerPrefs.SetString ("userItems", JsonMapper.ToJson (mainData.userItemsDic));
														NGUITools.PlaySound((Resources.Load("sounds/max") as AudioClip)).volume = GameMain.soundVol;
										break;
							}
							break;
								case "r":							
									// During tutorial step one, stepOneEnd reports step 3 one
									// second later.
									if(GameData.isNewPlayer && NewplayerTeach.step == 1){
										Invoke("stepOneEnd",1f);
									}
									// Takes the last character of fishType as the star style, e.g.
									// "r_r3" gives 3; int.Parse throws if that character is not a
									// digit.
									GameData.eatedStarStyleI = int.Parse(itemView.fishType.Substring(itemView.fishType.Length - 1));
									comboNum ++;
									// The same sprite as the previous star extends the streak; a
									// different one records a new best if beaten, sends star_miss,
									// resets BossData.bossComingNum and restarts at 1, so styles
									// A, A, B give comboCount 1, 2, 1 when lastStar starts as A.
									if (itemView.style.spriteName.Equals(lastStar)) {	
										comboCount++;
									} else {
										if (comboCount > bestComboHit) {
											bestComboHit = comboCount;	
										}
										// comboNum survives a broken streak for new players.
										if(!GameData.isNewPlayer){
										comboNum = 0;
									}
											MainFacade.instance.SendNotification("star_miss");
										BossData.bossComingNum = 0;
										comboCount = 1;
								}
								// A ComboView copy is added under bubbleView for each star and
								// removes itself 0.35 s later through comboEffect.
								GameObject comboView = NGUITools.AddChild (bubbleView.gameObject, comboCompoment);
								ComboView cv = comboView.GetComponent<ComboView>();
								cv.comboCount = comboCount;
								comboView.SetActive (true);
								cv.comboEffect();
								// Reaching the Counter target outside boss and milestone phases
								// acts only for new players: the collider is turned off and
								// stepFourEnd fires one second later.
								if(comboNum == needNum && BossData.bossComing == false && !GamePlayScript.enterMilestone){
									if(GameData.isNewPlayer){
										GetComponent<SphereCollider>().enabled = false;
										base.Invoke("stepFourEnd",1f);
									}
								}
								// Face follows the streak: 1 to 5 gives face 1, 6 to 10 face 2,
								// above 10 face 3.
								if (comboCount > 10) {
										faceScript.changeFace (3);
								} else if (comboCount > 5) {
										faceScript.changeFace (2);
								} else {
										faceScript.changeFace (1);
								}
								//得分动画  
								if (GameData.isSuccessLevel == 2) {
										NGUITools.PlaySound(starfish_max_ac, GameMain.soundVol);
								} else {
										NGUITools.PlaySound(starfish_ac, GameMain.soundVol);
								}
								lastStar = itemView.style.spriteName;
								eatTween (itemView);
								// Score is 20 per streak step, times 1.2 under double score and
								// truncated, e.g. a streak of 7 gives 140, or 168 doubled.
								currentSocres = BuffData.isDoubleScore ? (int)(20 * comboCount * 1.2f) : (20 * comboCount);
								MainFacade.instance.SendNotification ("score_add", currentSocres);
								// Formation counts are tracked outside the limited mode;
								// completion here also waits for getReward or a level without a
								// box.
								if (!GameData.gameModelLimit) {
											GameData.currentEatNum[itemCtrl.fishData.groups] ++;
									EditorDebug.Log("group:"+itemCtrl.fishData.groups+"lastGroup:"+GameData.lastFormationGroup+"-need:"+ GameData.currentFormation[itemCtrl.fishData.groups] + "-eat:"+GameData.currentEatNum[itemCtrl.fishData.groups]);
											if(GameData.lastFormation&&GameData.currentEatNum[GameData.lastFormationGroup] == GameData.currentFormation[GameData.lastFormationGroup]){
												//开启盒子的时候不让它直接过关
												if(GameData.getReward || !GameData.hasBox){
													MainFacade.instance.SendNotification("complete_level");
												}
											}
								}
								currentStar ++;
								break;
							case "f":
								// Counts fish per style sprite name; gameOver reports the number
								// of distinct styles, not the total eaten.
								if (collectFish.ContainsKey(style.spriteName)) {
									collectFish[style.spriteName]++;
								} else {
									collectFish.Add(style.spriteName, 1);
								}
								eatTween (itemView);
								break;
							case "k":
								// Invincible ignores the hazard, rush knocks it away through
								// hitOut, and k_k2 is harmless; none of these cost HP.
								if (BuffData.currentBuff.Equals ("invincible")) {
								return;
								} else if (BuffData.currentBuff.Equals ("rush_state")) {
								//撞飞其它物体
								hitOut (other.transform);
								return;
								} 
								if (itemView.fishType.Equals ("k_k2")) {
								return;
								}
						//新手指引：碰到水母	**************************************************************************	
					if (GameData.isNewPlayer) {
									// For new players a hazard costs no HP: pending step four is
									// cancelled, the collider comes back and the tutorial is sent
									// step 3.
									CancelInvoke ("stepFourEnd");
									GetComponent<SphereCollider>().enabled = true;
									MainFacade.instance.SendNotification("new_player_step",3);
							return;
						}
              //扣掉一滴血，灰度和变脸
            if ((BuffData.HP = BuffData.HP - 1) < 1)
            {
                //gameover:总数据统计
                UILayer.addPanel("prefabs/NoClick");
                // HP is decremented inside the condition, so HP 2 becomes 1 and only dims, while
                // HP 1 becomes 0 and ends the run here; in the limited mode the statistics are
                // built at once, otherwise the success level is cached and cleared before the
                // revive panel opens.
                GameMain.isUseReturnBtn = false;
                other.enabled = false;
                faceScript.changeFace(4);
                isDied = true;
                if (GameData.gameModelLimit)
                {
                    GameMain.musicClip.pitch = 1;
                    gameOver();
                    MainFacade.instance.SendNotification("revice_panel", true);
                }
                else
                {
                    // The earlier success level is kept in cacheSuccessLevel before isSuccessLevel
                    // is zeroed.
                    GameData.cacheSuccessLevel = GameData.isSuccessLevel;
                    GameData.isSuccessLevel = 0;

                    //在此停顿：弹出复活界面
                    MainFacade.instance.SendNotification("revice_panel", true);
                }
            }
            else
            {
                faceScript.changeFace(4);
                // On a survived hit the body's Animator is enabled, ColorTween is added to the
                // body and both normal faces, and doubleHpLow swaps the faces half a second later.
                if (effectBody != null)
                {
                    effectBody.GetComponent<Animator>().enabled = true;
                    ColorTween cf = effectBody.AddComponent<ColorTween>();
                    cf.speed = 2f;
                    cf.isUp = true;
                    ColorTween cf1 = faceScript.normalFaces[0].AddComponent<ColorTween>();
                    cf1.speed = 2;
                    cf1.isUp = true;
                    ColorTween cf2 = faceScript.normalFaces[1].AddComponent<ColorTween>();
                    cf2.speed = 2;
                    cf2.isUp = true;

                    Invoke("doubleHpLow", 0.5f);
                }
                // Disabling the hazard's collider keeps the same hazard from hitting twice.
                other.enabled = false;
            }
								break;
							}						
						}
			}
    }
		
		/// <summary>
		/// public  休息回来恢复血量
		/// </summary>
		public void restoreHealth(){
			// Adds one HP only while HP is under 2, so HP tops out at 2 here.
			if(BuffData.HP < 2 && effectBody !=null){
				BuffData.HP ++;
				effectBody.AddComponent<ColorTween>();
			}
		}

		/// <summary>
		/// Replaces the current and both normal faces with the DoubleHp set; requires a DoubleHp
		/// component on this object.
		/// </summary>
		void doubleHpLow(){
			DoubleHp dh = GetComponent <DoubleHp>();
			dh.normal.SetActive(true);
			faceScript.currentFace = dh.normal;
			faceScript.normalFaces[0] = dh.normal;
			faceScript.normalFaces[1] = dh.happy;
		}
		void stepOneEnd(){
			MainFacade.instance.SendNotification("new_player_step",3);
		}
		void stepFourEnd(){
			MainFacade.instance.SendNotification("new_player_step",4);
		}	
		
		/// <summary>
		/// Rush lasts currentSocres/100000 seconds, e.g. 50000 gives 0.5 s; lowScores then drains
		/// the score in steps of currentSocres over the tick count, here 50000/50 = 1000 every 0.01
		/// s, and rushStateRestore ends it.
		/// </summary>
		void dieToRush(){
			BuffData.currentBuff = "rush_state";
			rushShell.SetActive(true);
			rushBg.SetActive(true);
			float totalTime = currentSocres/100000f;
			BubbleAddSpeed bas = gameObject.AddComponent<BubbleAddSpeed>();
			bas.isSpeedUp = true;
			CameraData.speed = 0.4f;
			bas.targetSpeed = 2.4f;
			CameraData.midSpeed = 0.2f;
			bas.time = 3;
			
			lerpScore = currentSocres/Mathf.Max(1, (int)(totalTime * 100));
			Debug.Log("lerpScore: " + lerpScore);
			InvokeRepeating("lowScores", 0 , 0.01f);
			Invoke("rushStateRestore",totalTime);
		}
		/// <summary>
		/// Slows the bubble to zero over one second, shows the burst face and sends game_over with
		/// the statistics built by gameOver.
		/// </summary>
		void rushStateRestore(){
			BubbleAddSpeed bas = gameObject.AddComponent<BubbleAddSpeed>();
			bas.isSpeedUp = false;
			bas.targetSpeed = 0;
			bas.time = 1;
			
			faceScript.faceToBom();
			MainFacade.instance.SendNotification("game_over", gameOver());
		}
		
		int lerpScore;		
		/// <summary>
		/// Clamps at zero and stops its own repeat; every tick, including the last, sends the
		/// remaining value as score_add.
		/// </summary>
		void lowScores(){
			currentSocres -= lerpScore;
			if(currentSocres <= 0){
				currentSocres = 0;
				CancelInvoke("lowScores");
			}
			MainFacade.instance.SendNotification ("score_add", currentSocres);
		}

		/// <summary>
		/// Pushes the object along the screen-space direction away from the bubble, scaled by 0.04,
		/// and destroys it 1.5 s later.
		/// </summary>
		private void hitOut ( Transform outObj)
    {
				Vector2 bubblepos = (Vector2)GameMain.currentCamera.WorldToScreenPoint(outObj.position);

				Vector2 outPos = (Vector2)GameMain.currentCamera.WorldToScreenPoint(bubbleView.position); 
        Vector2 posDiff = (bubblepos - outPos) * 0.04f;
        iTween.MoveBy(outObj.gameObject, iTween.Hash("x", posDiff.x, "y", posDiff.y, "easetype", iTween.EaseType.linear));
        Destroy(outObj.gameObject, 1.5f);
		}
		/// <summary>
		/// Overwrites GameData.scoreStatis with a new record on each call and returns it.
		/// </summary>
		public ScoreStatis gameOver(){
			GameData.scoreStatis = new ScoreStatis();
			GameData.scoreStatis.scores = InGameStatisScript.currentScore;	
			GameData.scoreStatis.fishNum = collectFish.Count;
			GameData.scoreStatis.starNum = currentStar;
			GameData.scoreStatis.moveDistance = InGameStatisScript.moveDistance;
			return GameData.scoreStatis;
		}

		/// <summary>
		/// Springs bubbleView by the target's screen offset from the screen centre, less this
		/// object's local y and 100 times the target camera speed.
		/// </summary>
		private void toNextObj (GameObject nextObj ){
				Vector3 pos = GameMain.currentCamera.WorldToScreenPoint(nextObj.transform.position);
				Vector3 dis = new Vector3(pos.x - Screen.width / 2, pos.y - Screen.height/2 - gameObject.transform.localPosition.y - CameraData._targetCameraSpeed * 100,0f);
				SpringPosition.Begin(bubbleView.gameObject, dis, 15f);
		}

    Dictionary<string,int> eatedFish = new Dictionary<string, int> ();
    Dictionary<string,int> collectFish = new Dictionary<string, int> ();

///处理吃到物体完成的后续的动作
///  1.　鱼消失
/// 　　　　变成泡泡中的物体组成部分
/// 　　　　　　记录刚刚吃过的鱼
    private void eatTween(ItemView itemView)
    {
        UISprite face = itemView.face;
        // Disabling the collider stops the eaten item from triggering again.
        itemView.GetComponent<SphereCollider>().enabled = false;
			if(face != null && itemView.itemType.Equals("r")){
				// Stars switch their face sprite to "r_trapped".
				face.spriteName = itemView.itemType +"_trapped";
			}
			if(face != null) face.MakePixelPerfect ();

			// The item is moved up to this object's parent and its old rotating parent destroyed,
			// so it sits beside the bubble at scale one.
			GameObject rotationParent = itemView.transform.parent.gameObject;
			itemView.transform.parent = transform.parent;
			itemView.transform.localScale = Vector3.one;
				Destroy(rotationParent);
				itemView.transform.localScale = Vector3.one;
//			 首先将上一次吃的鱼消失掉； 先存储一个字典{ id ：ozhi}：相当于存储了这个物体

        if (transform.parent.childCount > 2)
        {
            // Once the parent holds more than two children, the item eaten before this one,
            // recorded in currentId, is removed.
            string deleteId = currentId;
            onDelItem += new OnDelItem(onDel);
            onDelItem(deleteId);
        }

        // A repeated fishId keeps the first stored object.
        if (!eatDic.ContainsKey(itemView.fishId))
        {
            eatDic.Add(itemView.fishId, itemView.gameObject);
        }
			//获取当前吃到的这一个的物体
        currentId = itemView.fishId;
            // The item is placed at the bubble's local position and faded to 70% alpha.
            itemView.transform.localPosition = transform.localPosition;

            itemView.style.color = new Color(1, 1, 1, 0.7f);
        itemView.face.color = new Color(1, 1, 1, 0.7f);
    }
    private void onDel(string ItemId)
    {
        // Destroys after 0.15 s, then forgets the id here and in senceDic; the indexer throws if
        // the id is not in eatDic.
        Destroy(eatDic[ItemId], 0.15f);
        eatDic.Remove(ItemId);
        GamePlayScript.senceDic.Remove(ItemId);
        onDelItem -= onDel;
    }
}
