/*
 * Runs the gameplay scene: it builds star and obstacle formations from LevelArrayJson data,
 * releases them as the stage advances, spawns boss shots, and reacts to game notifications. In
 * normal mode Start prebuilds every formation of the current level as inactive containers queued
 * in listFishDatas. In limit mode nothing is prebuilt, and each formation is generated when it is
 * needed. Every accepted "item_stage_change" notice reaches limitStage, which either activates the
 * next cached formation through cacheStarCreate or generates a new random one. Awake registers the
 * notice names that noticeList hands out, and receiveNotice dispatches them while sharing flags
 * held in GameData, BossData, BuffData and CameraData.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;//列表类
using System.Threading;//线程类

/// <summary>
/// Acts as an IPanel: noticeList returns the names gathered in Awake, and receiveNotice gets the
/// matching notifications.
/// </summary>
public class GamePlayScript : MonoBehaviour, IPanel
{
    public static Dictionary<string, GameObject> senceDic = new Dictionary<string, GameObject>();

    /// <summary>
    /// Prefab templates by index, as used below: 0 is a static k_ item, 1 is a moving k_ item (also
    /// used for stones), 2 is a star, 4 is a marker, 5 is an i_ reward item and 6 is the wood
    /// reward.
    /// </summary>
    public GameObject[] fishTemp;
    public GameObject startGameEffect;
    public GameObject fishParentTran;
    private int currentStage = 0;//保存上个星星所在的舞台（1，2，3,4,5）
    public GameObject boss1;
    public GameObject boss2;
    public GameObject bossSprite;
    public GameObject boss2Sprite;
    private GameObject boss1Effect;
    private GameObject boss2Effect;
    /// <summary>
    /// Total boss shooting time so far: each boss spawn adds its interval, and once the sum reaches
    /// BuffData.bossTime a "boss_leave" notice is sent. The "boss_leave" handler resets it to 0.
    /// </summary>
    private float bossTime;
    private string bossStarType;
    private int otherStarNum;
	private int filledStarNum;
    /// <summary>
    /// Star style number used in boss shot styles. Start derives it from the level, and limitStage
    /// overwrites it with GameData.eatedStarStyleI.
    /// </summary>
    public static int styleI;
    private int needNum;
    public GameObject milestone;
    public GameObject levelCompleteObj;
    private BubbleCtrl bubbleCtrl;
    public BubbleView bubbleView;
    public GameObject dropObj;
    public GameObject initBg;
    public Transform bubblesParent;
    public GameObject newPlayerBubble;

    /// <summary>
    /// Static flag that blocks limitStage while the rainbow milestone is running. It is set by
    /// "enter_milestone" and cleared in Start and cancelRainbowMode; Start must reset it because
    /// statics outlive the scene.
    /// </summary>
    public static bool enterMilestone = false;
    public PauseGo pauseGo;
    public static float star_rows = 0;
	
	/// <summary>
	/// Scaled length of each prebuilt formation, indexed by formation number. Limit mode sets it to
	/// two fixed values instead.
	/// </summary>
	public static float[] moveIndexs;
	
	/// <summary>
	/// Number of formations generated in limit mode. limitStage uses it to pick a schedule slot,
	/// and getGroup uses moveRows / 50 as a difficulty bonus.
	/// </summary>
	private int moveRows = 0;

    private static Dictionary<string, int> gq;

    /// <summary>
    /// Notification names filled in Awake and returned by noticeList.
    /// </summary>
    IList<string> list = new List<string>();
    AudioClip dian_ac;
    /// <summary>
    /// Index in listFishDatas of the next prebuilt formation that cacheStarCreate will activate.
    /// </summary>
    private int cacheRow = 0;
    private int startTemp = 0;
    private bool tempReverse = false;
    private int refreshFishNum = 1;
    private float[] columns = new float[5] { -290, -145, 0, 145, 290 };
    /// <summary>
    /// Repeat interval of CreateItemByBoss, which is also the amount each of its shots adds to
    /// bossTime.
    /// </summary>
    private float bossShoot = 0.2f;
    /// <summary>
    /// Interval for CreateItemByBoss2. "boss_coming" shrinks it by distance, but never below
    /// boss2MaxShootSpeed.
    /// </summary>
    private float boss2Shoot = 1f;
    private float boss2MaxShootSpeed = 0.6f;
    /// <summary>
    /// Vertical spacing per row, used to lift the rainbowEnd marker in getMilestone.
    /// </summary>
    private float deltaY = 200;
    private int remainColumn = 5;
    private List<User> listPlayerLength = new List<User>();
    private List<int> diffStarCtrl = new List<int>();
    private int[] starsStyle = new int[5] { 1, 2, 3, 4, 5 };
    /// <summary>
    /// Exclusive upper bound of the attack roll in CreateItemByBoss2. With 20, rolls 0 to 8 (9 of
    /// 20, or 45%) give a moving shot.
    /// </summary>
    private int gameLevel = 20;

    /// <summary>
    /// Seconds left on the rush countdown shown by rushTimeDown. startRush sets it to time + 1.
    /// </summary>
    private float rushBuffTime;

    /// <summary>
    /// Prebuilt formation containers in level order. completeStateCreate appends the completion
    /// marker as the last entry.
    /// </summary>
    private List<GameObject> listFishDatas = new List<GameObject>();

    private int numCtrl = 1;

    /// <summary>
    /// Set when the component is created, from the distance travelled so far. For example, a
    /// moveDistance of 250 gives 5 + 2 = 7. getMilestone uses it to place the rainbowEnd marker.
    /// </summary>
    private int starRowNums = 5 + InGameStatisScript.moveDistance / 100;
    /// <summary>
    /// Rows in the milestoneBlock grid. Ten rows of five columns fill exactly the 50 cells of
    /// beCreatePoint.
    /// </summary>
    private int block1RowNums = 10;
    private int lengthRatio = 5;

    private bool bossStarAllCombo = true;

    /// <summary>
    /// Horizontal offsets that frightenItem picks from at random, sending items left or right.
    /// </summary>
    private float[] flyPoint = new float[2] { -2, 2};

    /// <summary>
    /// Last bubble handled by chooseBubble, so picking the same object again does nothing.
    /// </summary>
    private GameObject choosedGo;

    /// <summary>
    /// Spawns a marker copy named "Counter" plus num at the screen point (360, 700 - 200) in scaled
    /// design units, converted to world space.
    /// </summary>
    private void counterCreate(int num)
    {
        GameObject itemGo = NGUITools.AddChild(fishParentTran, fishTemp[4]);
        itemGo.name = "Counter" + num;
        Vector3 tempPos = GameMain.currentCamera.ScreenToWorldPoint(new Vector3(360 * FitScreen.xPercent, 700 * FitScreen.yPercent- 200, 0));
        itemGo.transform.position = tempPos;
        itemGo.SetActive(true);
    }

    /// <summary>
    /// Builds the completion marker that starCreate() appends as the final entry of listFishDatas.
    /// It is not activated here; cacheStarCreate activates it when its turn comes.
    /// </summary>
    private GameObject completeStateCreate()
    {
        GameObject itemGo = NGUITools.AddChild(fishParentTran, fishTemp[4]);
        itemGo.name = "completeLevel";
        itemGo.transform.localPosition = new Vector3(0, 350, 0);
        GroupMoves gm = itemGo.AddComponent<GroupMoves>();
        // Uses a fixed length, because the marker holds no items whose positions could give one.
        gm.levelLength = 2000;
        return itemGo;
    }

    //限时模式创建
    private void starCreate(int level)
    {
        // The level's entry in limitFishsDic is a comma-separated list of group ids, and one is
        // chosen at random. For example, "g_1,g_2" yields either group, since the integer
        // Random.Range excludes its upper bound.
        string[] groupsIds = LevelArrayJson.limitFishsDic[level].Split(',');
        List<FishData> fish_arr = LevelArrayJson.fishsDic[groupsIds[Random.Range(0, groupsIds.Length)]];

        starCreatePub(fish_arr);
    }

    /// <summary>
    /// Builds the one named group, through the same path as the random limit-mode pick.
    /// </summary>
    private void starCreate(string groupId)
    {

        List<FishData> fish_arr = LevelArrayJson.fishsDic[groupId];

        starCreatePub(fish_arr);
    }

    /// <summary>
    /// Builds one limit-mode formation. It makes an inactive container at local (-360, 700) under
    /// fishParentTran, adds one child per FishData, attaches GroupMoves with the computed length,
    /// activates the container and counts it in moveRows. Each item gets a fresh FishData copy, so
    /// rewriting the style below never alters the shared entries in fishsDic. fish_arr must not be
    /// empty, because its first element seeds tempMax.
    /// </summary>
    private void starCreatePub(List<FishData> fish_arr)
    {
        // tempMin stays 0, so the length runs from the origin to the highest _StartY in the group.
        float tempMin = 0;
        float tempMax = fish_arr[0]._StartY;

        GameObject levelGo = new GameObject("Level-limit");
        levelGo.layer = LayerMask.NameToLayer("2D");
        levelGo.transform.parent = this.fishParentTran.transform;
        levelGo.transform.localScale = Vector3.one;
        levelGo.transform.localPosition = new Vector3(-360, 700, 0);
        // The container stays inactive while children are added. Unity delays Awake and OnEnable
        // of components on inactive objects, so nothing runs before the data is assigned.
        levelGo.SetActive(false);

        foreach (FishData fishData in fish_arr)
        {
            FishData tempData = new FishData();

            if (tempMax < fishData._StartY)
            {
                tempMax = fishData._StartY;
            }
            tempData._Id = fishData._Id;
            tempData._NextFishId = "test2";
            tempData._Style = fishData._Style;
            tempData._MoveState = fishData._MoveState;
            tempData._Speed = fishData._Speed;
            tempData.isFlow = fishData.isFlow;

            GameObject parent;

            // The style prefix picks the template. k_ items use 0 if static and 1 otherwise, and
            // i_ items use 5. Anything else becomes a star from template 2.
            if (tempData._Style.StartsWith("k_"))
            {
                if (fishData._MoveState.Equals("static"))
                {
                    parent = NGUITools.AddChild(levelGo, fishTemp[0]);
                }
                else
                {
                    parent = NGUITools.AddChild(levelGo, fishTemp[1]);
                }
            }
            else if (tempData._Style.StartsWith("i_"))
            {
                parent = NGUITools.AddChild(levelGo, fishTemp[5]);
            }
            else
            {
                parent = NGUITools.AddChild(levelGo, fishTemp[2]);
                int starStyle = WaveBackground.starStyle;
                // The star style is rewritten to a random variant from 1 to 5 with the current
                // background colour. For example, a roll of 3 with starStyle 2 gives "r_r3_c2".
                tempData._Style = "r_r" + Random.Range(1, 6) + "_c" + starStyle;
            }
            tempData._StartY = fishData._StartY;
            tempData._StartX = fishData._StartX;

            Debug.Log(fishData._Id + ":" + fishData._StartX);

            List<Vector2> vectorYAndNum = new List<Vector2>();
            // Only the first anchor is copied, so every source item needs at least one anchor.
            vectorYAndNum.Add(new Vector2(fishData._Anthors[0].x, fishData._Anthors[0].y));

            tempData._Anthors = vectorYAndNum;

            parent.name = tempData._Id;
            ItemCtrl itemctrl = parent.GetComponent<ItemCtrl>();

            itemctrl.fishData = tempData;

            parent.transform.localScale = new Vector3(fishData.size, fishData.size, fishData.size);

            parent.SetActive(true);
        }

        // The length is the highest _StartY plus ITEM_STAGE[1], unscaled. The prebuilt path in
        // starCreate() uses ITEM_STAGE[0] and scales by yPercent instead.
        float tempLevelLength = tempMax - tempMin + ViewConstants.ITEM_STAGE[1];

        GroupMoves groupMove = levelGo.AddComponent<GroupMoves>();
        groupMove.levelLength = tempLevelLength;

        levelGo.SetActive(true);
        // This count drives the slot choice in limitStage.
        moveRows++;
    }

    private void levelIsOver()
    {
        MainFacade.instance.SendNotification("game_over_level");
    }

    /// <summary>
    /// Normal-mode setup. It builds every group listed for GameData.currentGameLevel up front, all
    /// inactive and in order, into listFishDatas, then appends the completion marker.
    /// cacheStarCreate later activates them one at a time.
    /// </summary>
    private void starCreate()
    {
        List<string> level_arr = LevelArrayJson.levelsDic[GameData.currentGameLevel];

        moveIndexs = new float[level_arr.Count];
		Debug.Log(GameData.currentGameLevel + "level-" + level_arr.Count);
        for (int i = 0; i < level_arr.Count; i++)
        {
            string group_id = level_arr[i];
            List<FishData> fish_arr = LevelArrayJson.fishsDic[group_id];

            float tempMin = 0;
            float tempMax = fish_arr[0]._StartY;

            GameObject levelGo = new GameObject("Level" + (i + 1));
            levelGo.layer = LayerMask.NameToLayer("2D");
            levelGo.transform.parent = this.fishParentTran.transform;
            levelGo.transform.localScale = Vector3.one;
            levelGo.transform.localPosition = new Vector3(-360, 700, 0);
            levelGo.SetActive(false);
            GroupMoves groupMove = levelGo.AddComponent<GroupMoves>();
            // groupNumber indexes GameData.currentFormation and currentEatNum when the formation
            // is activated.
            groupMove.groupNumber = i;

            foreach (FishData fishData in fish_arr)
            {
                FishData tempData = new FishData();
                // Tags each item with the index of its formation.
                tempData.groups = i;
                if (tempMax < fishData._StartY)
                {
                    tempMax = fishData._StartY;
                }
                tempData._Id = fishData._Id;
                tempData._NextFishId = "test2";
                tempData._Style = fishData._Style;
                tempData._MoveState = fishData._MoveState;
                tempData._Speed = fishData._Speed;
                tempData.isFlow = fishData.isFlow;

                GameObject parent;

                if (tempData._Style.StartsWith("k_"))
                {
                    if (fishData._MoveState.Equals("static"))
                    {
                        parent = NGUITools.AddChild(levelGo, fishTemp[0]);
                    }
                    else
                    {
                        parent = NGUITools.AddChild(levelGo, fishTemp[1]);
                    }
                }
                else if (tempData._Style.StartsWith("i_"))
                {
                    parent = NGUITools.AddChild(levelGo, fishTemp[5]);
                    // Marks a group that contains a reward item. cacheStarCreate turns this into
                    // GameData.hasBox for the last group.
                    groupMove.hasReward = true;
                }
                else
                {
                    parent = NGUITools.AddChild(levelGo, fishTemp[2]);
                    int starStyle = WaveBackground.starStyle;
                    tempData._Style = "r_r" + Random.Range(1, 6) + "_c" + starStyle;
                    // Only star items are counted, so k_ obstacles and i_ rewards are left out of
                    // the count cacheStarCreate publishes.
                    groupMove.itemCount++;
                }
                tempData._StartY = fishData._StartY;
                tempData._StartX = fishData._StartX;

                List<Vector2> vectorYAndNum = new List<Vector2>();
                vectorYAndNum.Add(new Vector2(fishData._Anthors[0].x, fishData._Anthors[0].y));

                tempData._Anthors = vectorYAndNum;

                parent.name = tempData._Id;
                ItemCtrl itemctrl = parent.GetComponent<ItemCtrl>();

                itemctrl.fishData = tempData;

                parent.transform.localScale = new Vector3(fishData.size, fishData.size, fishData.size);

                parent.SetActive(true);
            }

            // The length is scaled to the screen. For example, with a highest _StartY of 800 and a
            // yPercent of 1.5, it is (800 + ITEM_STAGE[0]) * 1.5.
            float tempLevelLength = (tempMax - tempMin + ViewConstants.ITEM_STAGE[0]) * FitScreen.yPercent;
			
			moveIndexs[i] = tempLevelLength;
			
            groupMove.levelLength = tempLevelLength;
            // The container stays inactive here; activation happens in cacheStarCreate.
            listFishDatas.Add(levelGo);
        }
        listFishDatas.Add(completeStateCreate());
    }

    /// <summary>
    /// Activates the next prebuilt formation, publishes its star count and zeroes its eaten count.
    /// For example, with 3 groups the list holds 4 entries including the marker. After index 2 is
    /// activated, cacheRow becomes 3, which equals Count - 1, so group 2 is flagged as the last
    /// formation. Calling it again once cacheRow has passed the end of the list throws.
    /// </summary>
    private void cacheStarCreate()
    {
        GameObject levelGo = listFishDatas[cacheRow];
        GroupMoves gm = levelGo.GetComponent<GroupMoves>();
        // GameData.currentFormation and currentEatNum need at least groupNumber + 1 slots.
        GameData.currentFormation[gm.groupNumber] = gm.itemCount;
        GameData.currentEatNum[gm.groupNumber] = 0;
        levelGo.SetActive(true);
        cacheRow++;
        if (cacheRow == listFishDatas.Count-1)
        {
            GameData.lastFormation = true;
            GameData.lastFormationGroup = cacheRow - 1;
            GameData.currentFormation[cacheRow-1] = gm.itemCount;
            GameData.currentEatNum[cacheRow - 1] = 0;
            if(gm.hasReward)
            GameData.hasBox = true;
        }

    }

    /// <summary>
    /// Boss shot spawner run by InvokeRepeating. It adds bossShoot to bossTime, and once that
    /// reaches BuffData.bossTime it sends "boss_leave", yet still spawns this shot. With index 2
    /// the star template is used with the style r_r{styleI}_c{colour}, where colour 2 is mapped to
    /// 1. For example, styleI 3 with starStyle 2 gives "r_r3_c1".
    /// </summary>
    private void CreateItemByBoss()
    {
        bossTime += bossShoot;
        if (bossTime >= BuffData.bossTime)
        {
            MainFacade.instance.SendNotification("boss_leave", 1);
        }

        FishData tempData = new FishData();
        int index = 2;
        int tempAttack = Random.Range(0, 20);
        int starStyle = WaveBackground.starStyle;
        if (index == 0)
        {   //黄黑
            if (starStyle == 2 || starStyle == 3)
            {
                starStyle = 1;
            }
            tempData._Style = "k_k1_c" + starStyle;
        }
        else if (index == 2)
        {
            if (starStyle == 2)
            {
                starStyle = 1;
            }
            tempData._Style = "r_r" + styleI + "_c" + starStyle;
        }
        else if (index == 1)
        {   //白黑
            tempData._Style = starStyle == 2 ? "k_k2_c" + WaveBackground.starStyle : "k_k2_c" + starStyle;
        }
        tempData._Id = "boss";
        tempData._NextFishId = "boss";

        GameObject itemGo = NGUITools.AddChild(fishParentTran, fishTemp[index]);
        // The boss sprite's local position is treated as a screen point, converted to world space,
        // then scaled, with z set to 1.
        Vector3 temp = GameMain.currentCamera.ScreenToWorldPoint(bossSprite.transform.localPosition);
        itemGo.transform.position = new Vector3(temp.x * FitScreen.xPercent, temp.y * FitScreen.yPercent, 1);
        // Converts the centred local x into level coordinates by adding half the scaled
        // STANDARD_WIDTH. The start y is the negated local y, lowered by a third of the scaled
        // screen height.
        tempData._StartX = itemGo.transform.localPosition.x + StageConstant.STANDARD_WIDTH * FitScreen.xPercent / 2;
        tempData._StartY = -itemGo.transform.localPosition.y - Screen.height / 3f * FitScreen.yPercent;

        // tempAttack runs from 0 to 19. Rolls 1 to 5 (25%) fly straight to x = 360 or -360, 200
        // below the start. Rolls 15 to 17 (15%) circle, and the other 60% stay static.
        if (tempAttack == 1 || tempAttack == 2 || tempAttack == 3 || tempAttack == 4 || tempAttack == 5)
        {
            tempData._MoveState = "straight";
            tempData._Speed = 1;
            List<Vector2> vectorYAndNum = new List<Vector2>();
            if (Random.Range(0, 2) == 0)
            {
                vectorYAndNum.Add(new Vector2(360, -tempData._StartY - 200));
            }
            else
            {
                vectorYAndNum.Add(new Vector2(-360, -tempData._StartY - 200));
            }
            tempData._Anthors = vectorYAndNum;
        }
        else if (tempAttack == 15 || tempAttack == 16 || tempAttack == 17)
        {
            tempData._MoveState = "circle";
            tempData._Speed = 1;
            List<Vector2> vectorYAndNum = new List<Vector2>();
            vectorYAndNum.Add(new Vector2(StageConstant.STANDARD_WIDTH / 2, -150));//!!!当frompoint和topoint相等时，circle效果有bug
            tempData._Anthors = vectorYAndNum;
        }
        else
        {
            tempData._MoveState = "static";
        }

        itemGo.name = tempData._Id;
        ItemCtrl itemctrl = itemGo.GetComponent<ItemCtrl>();
        itemctrl.fishData = tempData;
        itemGo.SetActive(true);
    }

    /// <summary>
    /// Second boss spawner, which is the one "boss_coming" starts for both bosses. Each shot is a
    /// k_k1_c1 obstacle from template 0, enlarged 1.5 times. Rolls of 8 or less move in a "line" at
    /// speed 500 to one side at their own height, and the rest stay static. Like CreateItemByBoss,
    /// it adds its interval to bossTime and sends "boss_leave" once the limit is reached.
    /// </summary>
    private void CreateItemByBoss2()
    {
        bossTime += boss2Shoot;
        if (bossTime >= BuffData.bossTime)
        {
            MainFacade.instance.SendNotification("boss_leave", 1);
        }
        FishData tempData = new FishData();
        int index = 0;
        int tempAttack = Random.Range(0, gameLevel);
        tempData._Style = "k_k1_c1";
        tempData._Id = "boss";
        tempData._NextFishId = "boss";
        GameObject itemGo = NGUITools.AddChild(fishParentTran, fishTemp[index]);
        Vector3 temp = GameMain.currentCamera.ScreenToWorldPoint(bossSprite.transform.localPosition);
        itemGo.transform.position = new Vector3(temp.x * FitScreen.xPercent, temp.y * FitScreen.yPercent, 1);
        tempData._StartX = itemGo.transform.localPosition.x + StageConstant.STANDARD_WIDTH * FitScreen.xPercent / 2;
        tempData._StartY = -itemGo.transform.localPosition.y - Screen.height / 3f * FitScreen.yPercent;

        if (tempAttack <= 8)
        {
            tempData._MoveState = "line";
            tempData._Speed = 500;
            List<Vector2> vectorYAndNum = new List<Vector2>();
            if (Random.Range(0, 2) == 0)
            {
                vectorYAndNum.Add(new Vector2(360, -tempData._StartY));
            }
            else
            {
                vectorYAndNum.Add(new Vector2(-360, -tempData._StartY));
            }
            tempData._Anthors = vectorYAndNum;
        }
        else
        {
            tempData._MoveState = "static";
        }
        itemGo.name = tempData._Id;
        // Scaling happens after AddChild, so it multiplies the template's own scale.
        itemGo.transform.localScale *= 1.5f;
        ItemCtrl itemctrl = itemGo.GetComponent<ItemCtrl>();
        itemctrl.fishData = tempData;

        itemGo.SetActive(true);
    }

    //显示彩虹海位置；
    private void addRainbow()
    {
        // Places the milestone marker at the horizontal screen centre, 4800 scaled units up, and
        // labels it with the next hundred metres. For example, a moveDistance of 250 gives 250 /
        // 100 + 1 = 3, so the label reads "300M".
        GameObject rainbowGo = NGUITools.AddChild(fishParentTran, milestone);
        rainbowGo.transform.position = GameMain.currentCamera.ScreenToWorldPoint(new Vector3(Screen.width / 2f, 4800*FitScreen.yPercent, 0));
        rainbowGo.transform.Find("Label").GetComponent<UILabel>().text = (InGameStatisScript.moveDistance / 100 + 1) + "00M";
        rainbowGo.SetActive(true);
    }

    /// <summary>
    /// Places the level-complete object at local (0, 700) with a fixed GroupMoves length of 2000.
    /// </summary>
    private void addLevelComplete()
    {
        GameObject levelCompleteGo = NGUITools.AddChild(fishParentTran, levelCompleteObj);
        levelCompleteGo.transform.localPosition = new Vector3(0, 700, 0);
        GroupMoves gm = levelCompleteGo.AddComponent<GroupMoves>();
        gm.levelLength = 2000;
        levelCompleteGo.SetActive(true);
    }

    //显示到达彩虹海的里程碑
    private void getMilestone()
    {

        // Spawns the rainbowEnd marker at the same screen point as counterCreate, then raises it
        // by (starRowNums + 1) * deltaY. For example, 7 rows give 8 * 200 = 1600 units.
        GameObject itemGo = NGUITools.AddChild(fishParentTran, fishTemp[4]);
        itemGo.name = "rainbowEnd";
        Vector3 tempPos = GameMain.currentCamera.ScreenToWorldPoint(new Vector3(360 * FitScreen.xPercent, 700 * FitScreen.yPercent - 200, 0));
        itemGo.transform.position = tempPos;
        itemGo.transform.localPosition = new Vector3(itemGo.transform.localPosition.x, itemGo.transform.localPosition.y + (starRowNums + 1) * deltaY, 0);
        itemGo.SetActive(true);
    }

    /// <summary>
    /// Builds a 10 by 5 grid path of cells. Every row marks the current column. On even rows it may
    /// also move 1 or 2 columns left or right, marking each cell it passes. For example, start at
    /// column 2 with n = -2: row 0 marks cells 2, 1 and 0. Row 1 cannot move and marks 5. Row 2
    /// marks 10, and with n = 1 also marks 11.
    /// </summary>
    private void milestoneBlock()
    {
        int randStar = Random.Range(0, 5);
        int tmpNum = 0;
        int[] beCreatePoint = new int[50];
        int[] creatRules = new int[4] { -2, -1, 1, 2 };
        List<int> tmpList = new List<int>();
        tmpList.AddRange(creatRules);
        int j = 0;

        for (; tmpNum < block1RowNums; tmpNum++)
        {
            beCreatePoint[randStar + tmpNum * 5] = 1;
            int n = tmpList[Random.Range(0, tmpList.Count)];
            // The bounds test keeps the column between 0 and 4, so a move never spills into
            // another row. j equals tmpNum here, so only even rows move.
            if (randStar + n >= 0 && randStar + n < 5 && (j % 2) == 0)
            {
                int absLenght = n > 0 ? n : -n;
                if (n < 0)
                {
                    for (int i = 0; i < absLenght; i++)
                    {
                        randStar--;
                        beCreatePoint[randStar + tmpNum * 5] = 1;
                    }
                }
                else
                {
                    for (int i = 0; i < absLenght; i++)
                    {
                        randStar++;
                        beCreatePoint[randStar + tmpNum * 5] = 1;
                    }
                }
            }
            j++;
        }

        for (int i = 0; i < beCreatePoint.Length; i++)
        {
            if (beCreatePoint[i] == 1)
            {
                // Each marked cell index is passed to the limit-mode starCreate(int), so
                // limitFishsDic must hold a key for every index that can be marked.
                starCreate(i);
            }
        }
    }

    /// <summary>
    /// Drops a stone in a column. It places a copy of the dropObj indicator at the top of the
    /// screen, at screen y 1280 * yPercent - 76 and local x placeX. It also builds a k_k1_c1
    /// obstacle, enlarged 1.7 times, that moves straight down to y = -1000 at speed 1000. The
    /// obstacle is handed to the indicator's DropStone component, which holds it.
    /// </summary>
    private void dropStone(float placeX)
    {
        GameObject itemGo = NGUITools.AddChild(dropObj.transform.parent.gameObject, dropObj);
        itemGo.transform.position = GameMain.currentCamera.ScreenToWorldPoint(new Vector3(0, 1280 * FitScreen.yPercent - 76, 0));
        itemGo.transform.localPosition = new Vector3(placeX, itemGo.transform.localPosition.y, 0);

        FishData stoneData = new FishData();
        stoneData._Id = "stone";
        stoneData._NextFishId = "test2";
        int starStyle = WaveBackground.starStyle;
        stoneData._Style = "k_k1_c1";
        stoneData._StartX = placeX;
        stoneData._MoveState = "straight";
        stoneData._Speed = 1000;
        List<Vector2> vectorYAndNum = new List<Vector2>();
        vectorYAndNum.Add(new Vector2(placeX, -1000));
        stoneData._Anthors = vectorYAndNum;

        GameObject temp = NGUITools.AddChild(fishParentTran, fishTemp[1]);
        temp.name = stoneData._Id;
        ItemCtrl itemctrl = temp.GetComponent<ItemCtrl>();
        itemctrl.fishData = stoneData;
        temp.transform.localScale *= 1.7f;
        DropStone ds = itemGo.GetComponent<DropStone>();
        ds.dropStone = temp;
        itemGo.SetActive(true);
    }

    /// <summary>
    /// Mirror of dropStone that starts from the bottom of the screen, at screen y 76. The stone
    /// moves as a "line" with speed -1800 toward the anchor (0, 1000).
    /// </summary>
    private void upStone(float placeX)
    {
        GameObject itemGo = NGUITools.AddChild(dropObj.transform.parent.gameObject, dropObj);
        itemGo.transform.position = GameMain.currentCamera.ScreenToWorldPoint(new Vector3(0, 76, 0));
        itemGo.transform.localPosition = new Vector3(placeX, itemGo.transform.localPosition.y, 0);

        FishData stoneData = new FishData();
        stoneData._Id = "stone";
        stoneData._NextFishId = "test2";
        int starStyle = WaveBackground.starStyle;
        stoneData._Style = "k_k1_c1";
        stoneData._StartX = placeX;
        stoneData._MoveState = "line";
        stoneData._Speed = -1800;
        List<Vector2> vectorYAndNum = new List<Vector2>();
        vectorYAndNum.Add(new Vector2(0, 1000));
        stoneData._Anthors = vectorYAndNum;

        GameObject temp = NGUITools.AddChild(fishParentTran, fishTemp[1]);
        temp.name = stoneData._Id;
        ItemCtrl itemctrl = temp.GetComponent<ItemCtrl>();
        itemctrl.fishData = stoneData;
        temp.transform.localScale *= 1.7f;
        DropStone ds = itemGo.GetComponent<DropStone>();
        ds.dropStone = temp;
        itemGo.SetActive(true);
    }

    /// <summary>
    /// Sends a reward item across the screen as a "line" from (-290, 700) to (290, 700) at speed
    /// 1000, using template 6. The style is the given prefix plus "_c1"; the "refresh_rewardbox"
    /// notice passes "i_i50".
    /// </summary>
    private void woodRewardCreate(string rewardStyle)
    {
        FishData rewardData = new FishData();
        rewardData._Id = "woodReward";
        rewardData._NextFishId = "bb";
        int starStyle = WaveBackground.starStyle;
        rewardData._Style = rewardStyle + "_c1";
        rewardData._StartX = -290;
        rewardData._StartY = 700;
        rewardData._MoveState = "line";
        rewardData._Speed = 1000;
        List<Vector2> vectorYAndNum = new List<Vector2>();
        vectorYAndNum.Add(new Vector2(290, 700));
        rewardData._Anthors = vectorYAndNum;

        GameObject temp = NGUITools.AddChild(fishParentTran, fishTemp[6]);
        temp.name = rewardData._Id;
        ItemCtrl itemctrl = temp.GetComponent<ItemCtrl>();
        itemctrl.fishData = rewardData;
        temp.transform.localScale *= 1.0f;
        GroupMoves gm = temp.AddComponent<GroupMoves>();
        gm.levelLength = 2400;
        temp.SetActive(true);
    }

    /// <summary>
    /// Stops pending calls of milestoneBlock that were scheduled by name with Invoke.
    /// </summary>
    private void cancelMilestoneBlock()
    {
        CancelInvoke("milestoneBlock");
    }

    /// <summary>
    /// Runs once per accepted stage change. In limit mode it resets filledStarNum and takes styleI
    /// from the eaten star style. New players get no new formation, and during rush nothing is
    /// generated. Otherwise a slot from moveRows picks the group size. In normal mode it activates
    /// the next prebuilt formation.
    /// </summary>
    private void limitStage()
    {
        if (GameData.gameModelLimit)
        {
            styleI = GameData.eatedStarStyleI;
            filledStarNum = 0;
            if (GameData.isNewPlayer)
            {
            }
            else
            {
                if (BuffData.currentBuff.Equals("rush_state"))
                {
                    return;
                }
                //生成的障碍和星星数量与拥有金币成反比，星星数量与拥有金币成正比
                //moveRows%100为每百米的循环，
                //*0，*1为1级星星数量最多的情形                -1是因为星星数量与起始等级有关
                //*2，*3为有2颗星星的组合情况 
                //*4,*5,1级星数量少于1个
                //*6,*7,*8为2级星数量占最多 
                //*9, *10,2级星第2多    -1是因为星星数量与起始等级有关
                //*11,*12,1级星数量2个
                //*13,*14,*15,2级星数量第2
                //*16,*17,3级星数量第2          -2是因为星星数量与起始等级有关
                //*18,*19,*20,2级星，3级星数量相同
                //*21,*22,*23,3级星数量第二
                //*24,*25,4级星的理论数量 
                //*26,*27,*28,2级，3级星的理论数量
                
                //*29,*30,*31,2级，3级星，4级星的理论数量 
                switch(moveRows % 50)
                {
                    // moveRows % 50 is always between 0 and 49, so the schedule repeats every 50
                    // formations. The getGroup(1,1,1) slots insert a fixed group with falling
                    // stones.
                    case 0: getGroup(1,1);break;
                    case 1: getGroup(1, 1); break;
                    case 2: getGroup(1,2);break;
                    case 3: getGroup(1,2);break;
                    case 4: getGroup(1,2);break;
                    case 5: getGroup(1,1,1);break;
                    case 6: getGroup(2,1);break;
                    case 7: getGroup(2,2);break;
                    case 8: getGroup(2,2);break;
                    case 9: getGroup(2,2);break;
                    case 10: getGroup(3, 1); break;
                    case 11: getGroup(1,1,1);break;
                    case 12: getGroup(2,2);break;
                    case 13: getGroup(2,2);break;
                    case 14: getGroup(2,2);break;
                    case 15: getGroup(3,1);break;
                    case 16: getGroup(3,1);break;
                    case 17: getGroup(1,1,1);break;
                    case 18: getGroup(2,3);break;
                    case 19: getGroup(2,3);break;
                    case 20: getGroup(3, 1); break;
                    case 21: getGroup(1, 1, 1); break;
                    case 22: getGroup(3,2);break;
                    case 23: getGroup(3,2);break;
                    case 24: getGroup(3,2);break;
                    case 25: getGroup(4,1);break;
                    case 26: getGroup(3,2);break;
                    case 27: getGroup(1,1,1);break;
                    case 28: getGroup(3,1);break;
                    case 29: getGroup(3,1);break;
                    case 30: getGroup(2,3);break;
                    case 31: getGroup(2,3);break;
                    case 32: getGroup(2,3);break;
                    case 33: getGroup(2,3);break;
                    case 34: getGroup(1,1,1);break;
                    case 35: getGroup(2,3);break;
                    case 36: getGroup(3,2);break;
                    case 37: getGroup(3,2);break;
                    case 38: getGroup(3,2);break;
                    case 39: getGroup(4,1);break;
                    case 40: getGroup(1,1,1);break;
                    case 41: getGroup(3,3);break;
                    case 42: getGroup(3,3);break;
                    case 43: getGroup(4,2);break;
                    case 44: getGroup(4,2);break;
                    case 45: getGroup(5,1);break;
                    case 46: getGroup(1,1,1);break;
                    case 47: getGroup(3,2);break;
                    case 48: getGroup(3,2);break;
                    case 49: getGroup(3, 2); break;
                    case 50: getGroup(3, 3); break;
                    default: getGroup(1,1,1);break;
                }
            }
        }
        else
        {
            cacheStarCreate();
        }
    }

    /// <summary>
    /// Creates one random group from surelyGroup and drops stones at random columns, which may
    /// repeat. The num argument is replaced by Random.Range(1, 5), so 1 to 4 stones fall. Only
    /// level 1 produces anything.
    /// </summary>
    private void getGroup(int level,int num,int choose)
    {
        string[] surelyGroup = new string[] { "g_423", "g_424", "g_425", "g_136", "g_141", "g_142", "g_143", "g_144", "g_139", "g_134", "g_135", "g_140", "g_133", "g_137", "g_230", "g_231", "g_60", "g_446", "g_5" };//1级，2级，3级，4级
        int[] stones = new int[] { -290, -145, 0, 145, 290 };
        num = Random.Range(1,5);

        if(level==1)
        {
            starCreate(surelyGroup[Random.Range(0, surelyGroup.Length)]);
            for (int i = 0; i < num; i++)
            {
                dropStone(stones[Random.Range(0, 5)]);
            }
        }
    }

    /// <summary>
    /// Turns a base level and a star count into the limit level passed to starCreate. One roll from
    /// 0 to 99 drives three steps. Above 70, it adds moveRows / 50 to num. It then spreads evenly
    /// over num levels starting at the base. Below 40, it adds moveRows / 50 to the level. The
    /// result is capped at 5. Because the same roll is reused, a raised num always lands in the top
    /// band. For example, with level 2, num 2, moveRows 60 and a roll of 80, num becomes 3 and the
    /// level becomes 4.
    /// </summary>
    private void getGroup(int level, int num)
    {
        int getLevel = 0;
        int ran = Random.Range(0, 100);
        int uncrease = moveRows/50;
          //随机
        if(ran>70)
        {
            num = uncrease + num;
        }
        //通过数量计算等级，赋值
        //有几个星星，有几种星
        //拿有几个等级产生第一个星星
        if(num == 1)
        {
            //1个，1级
            getLevel = level;
        }
        else if(num == 2)
        {
            //2个，50%率1级，50%率2级，
            if(ran<50)
            {
                getLevel = level;
            }
            else
            {
                getLevel = level + 1;
            }
        }
        else if(num == 3)
        {
            //3个，35%率1级，35%率2级，30率3级，
            if(ran<35)
            {
                getLevel = level;
            }
            else if(ran>=35 && ran<70)
            {
                getLevel = level + 1;
            }
            else
            {
                getLevel = level + 2;
            }
        }
        else if(num == 4)
        {
            //25%
            if(ran<25)
            {
                getLevel = level;
            }
            else if(ran>=25 && ran<50)
            {
                getLevel = level + 1;
            }
             else if(ran>=50 && ran<75)
            {
                getLevel = level + 2;
            }
            else
            {
                getLevel = level + 3;
            }
        }
        else if(num >= 5)
        {
            //20%
            if(ran<20)
            {
                getLevel = level;
            }
            else if(ran>=20 && ran<40)
            {
                getLevel = level + 1;
            }
             else if(ran>=40 && ran<60)
            {
                getLevel = level + 2;
            }
             else if(ran>=60 && ran<80)
            {
                getLevel = level + 3;
            }
            else
            {
                getLevel = level + 4;
            }
        }

        if (ran < 40)
        {
            // Example: with level 2, num 2 and a roll of 30, the level is 2, then 2 + 1 = 3 when
            // moveRows is between 50 and 99. A roll below 40 never coincides with the num bonus
            // above 70.
            getLevel += uncrease;
        }
        if (getLevel > 5)
        {
            getLevel = 5;
        }

        starCreate(getLevel);
    }

    /// <summary>
    /// Scatters every direct child of fishParentTran except those named "boss" or "rainbow". It
    /// disables the SphereCollider on each child's first child, if there is one, then tweens the
    /// child up 1 unit and 2 units left or right at speed 4. A HitRightScreen component is added to
    /// each.
    /// </summary>
    private void frightenItem()
    {
        for (int i = 0; i < fishParentTran.transform.childCount; i++)
        {
            Transform tr = fishParentTran.transform.GetChild(i);
            if (tr.name.Equals("boss") || tr.name.Equals("rainbow"))
            {
                continue;
            }
            if (tr.childCount > 0)
            {
                SphereCollider sphereC = tr.GetChild(0).GetComponent<SphereCollider>();
                if (sphereC != null)
                {
                    sphereC.enabled = false;
                }
            }
            iTween.MoveBy(tr.gameObject, iTween.Hash("x", flyPoint[Random.Range(0, 2)], "y", 1f, "easetype", iTween.EaseType.linear, "speed", 4f));
            tr.gameObject.AddComponent<HitRightScreen>();
        }
    }

    /// <summary>
    /// Loads the sound played by "use_skill" and caches the Effect child of each boss. It also
    /// registers every notification name that receiveNotice handles.
    /// </summary>
    void Awake()
    {
        dian_ac = Resources.Load("sounds/dian", typeof(AudioClip)) as AudioClip;
        boss1Effect = boss1.transform.Find("Effect").gameObject;
        boss2Effect = boss2.transform.Find("Effect").gameObject;
        list.Add("item_stage_change");
        list.Add("boss_coming");
        list.Add("boss_leave");
        list.Add("game_over");
        list.Add("out_head");
        list.Add("enter_milestone");
        list.Add("rainbow_reward");
        list.Add("speed_low");
        list.Add("boss_allcombo");
        list.Add("use_skill");
        list.Add("choose_bubble");
        list.Add("complete_level");
        list.Add("refresh_rewardbox");
        list.Add("to_revive");
        list.Add("game_pause");
        MediatorCreate m = new MediatorCreate(this);//必须在Awake中执行
    }

    /// <summary>
    /// Returns -1 for every pair of players.
    /// </summary>
    public int lengthList(User player1, User player2)
    {
        return -1;
    }

    /// <summary>
    /// Outside the editors it reports a mission start for the level and schedules the start effect
    /// after 0.7 s. It resets the statics and parks both boss sprites at (0, 1000). Limit mode sets
    /// fixed moveIndexs and turns on all three backgrounds. Normal mode prebuilds the formations
    /// and picks one background by level band.
    /// </summary>
    void Start()
    {
        if (Application.platform != RuntimePlatform.WindowsEditor && Application.platform != RuntimePlatform.OSXEditor)
        {
            TDGAMission.OnBegin("关卡" + GameData.currentGameLevel);
        }
        Invoke("startGameBubble", 0.7f);
        star_rows = 0;
        // Maps the level onto styles 1 to 5. Level 7 gives 1 and level 11 gives 5. Multiples of 6
        // give 5, such as level 12.
        styleI = GameData.currentGameLevel%6==0?5: GameData.currentGameLevel%6;
        enterMilestone = false;
        bossSprite.transform.localPosition = new Vector2(0, 1000);
        boss2Sprite.transform.localPosition = new Vector2(0, 1000);
        bubblesParent.gameObject.SetActive(true);
		if(GameData.gameModelLimit)
		{
			moveIndexs = new float[]{700f,500f};
			CatPump cp = initBg.GetComponent<CatPump>();
			cp.seaBg.SetActive(true);
			cp.skyBg.SetActive(true);
			cp.starBg.gameObject.SetActive(true);

		}
		else
		{
			starCreate();
			CatPump cp = initBg.GetComponent<CatPump>();
			// Levels 1 to 24 show the sea (currentBg -1), 25 to 48 the sky (0), and 49 to 72 the
			// stars (1). Above 72, no background is turned on and currentBg keeps its old value.
			if(GameData.currentGameLevel <= 24)
			{
				cp.seaBg.SetActive(true);
				GameData.currentBg = -1;
			}
			else if(GameData.currentGameLevel > 24 && GameData.currentGameLevel <=48)
			{
				cp.skyBg.SetActive(true);
				cp.boundary.SetActive(true);
				GameData.currentBg = 0;
			}
			else if(GameData.currentGameLevel > 48 && GameData.currentGameLevel <= 72)
			{
				cp.starBg.gameObject.SetActive(true);
				cp.starBg.alpha =1;
				GameData.currentBg = 1;
			}
		}
        MainFacade.instance.SendNotification("loading_game", false);
    }

    private void startGameBubble()
    {
        NGUITools.PlaySound(Resources.Load("sounds/startgame", typeof(AudioClip)) as AudioClip).volume = GameMain.soundVol;
        startGameEffect.SetActive(true);
    }

    public void receiveNotice(PureMVC.Interfaces.INotification notification)
    {
        int num;
        switch (notification.Name)
        {
            case "item_stage_change":
                //设置关卡类型，以及发送宝箱鱼和炸弹鱼
                bool shouldCheckStage = (bool)notification.Body;
                // Formations are not generated while a boss is present, during the milestone, or
                // when the notice body is false.
                if (!BossData.bossComing && !enterMilestone && shouldCheckStage)
                {
                    limitStage();
                }
                break;
            case "boss_coming":
                num = (int)notification.Body;
                //星星下落速度越来越快
                boss2Shoot = Mathf.Max(boss2MaxShootSpeed, boss2Shoot - InGameStatisScript.moveDistance * 0.001f);
                Debug.Log("why??");
                frightenItem();
                // Body 1 uses the first boss sprite and effect and raises music pitch to 1.2. Any
                // other value uses the second boss, and both start the same spawner.
                if (num == 1)
                {
                    GameMain.musicClip.pitch = 1.2f;
                    bossStarAllCombo = true;
                    bossSprite.GetComponent<RandomPath>().isMove = true;
                    bossSprite.GetComponent<UISpriteAnimation>().enabled = true;
                    AddAlphaTween.add(boss1Effect, 3f, 0, 1);
                    InvokeRepeating("CreateItemByBoss2", 0.4f, boss2Shoot);
                }
                else
                {
                    bossStarAllCombo = false;
                    boss2Sprite.GetComponent<RandomPath>().isMove = true;
                    boss2Sprite.GetComponent<UISpriteAnimation>().enabled = true;
                    AddAlphaTween.add(boss2Effect, 3f, 0, 1);
                    InvokeRepeating("CreateItemByBoss2", 0.4f, boss2Shoot);
                }
                break;
            case "boss_leave":
                num = (int)notification.Body;
                // Clears the accumulated shooting time so the next boss gets a full period.
                bossTime = 0;
                if (num == 1)
                {
                    GameMain.musicClip.pitch = 1.0f;
                    CancelInvoke("CreateItemByBoss2");
                    AddAlphaTween.add(boss1Effect, 3f, 1, 0);
                    bossSprite.GetComponent<RandomPath>().isMove = false;
                    iTween.MoveBy(bossSprite, iTween.Hash("y", 1f, "time", 3f, "easetype", iTween.EaseType.linear));
                }
                else
                {
                    CancelInvoke("CreateItemByBoss2");
                    AddAlphaTween.add(boss2Effect, 3f, 1, 0);
                    boss2Sprite.GetComponent<RandomPath>().isMove = false;
                    iTween.MoveBy(boss2Sprite, iTween.Hash("y", 1f, "time", 3f, "easetype", iTween.EaseType.linear));
                }
                // bossLeave clears BossData.bossComing 2 s later, and only then can stage changes
                // generate formations again.
                Invoke("bossLeave", 2f);
                break;
            case "game_pause":
                // Only acts during gameplay. Pausing stops both spawners. Resuming restarts only
                // the spawners whose boss object is active, and only while BossData.bossComing is
                // still set.
                if (InGameUIScript.isInGamePlay)
                {
                    bool isPause = (bool)notification.Body;
                    if (isPause)
                    {
                        CancelInvoke("CreateItemByBoss");
                        CancelInvoke("CreateItemByBoss2");
                    }
                    else if (BossData.bossComing)
                    {
                        if (boss1.activeSelf)
                        {
                            InvokeRepeating("CreateItemByBoss", 0.4f, bossShoot);
                        }
                        if (boss2.activeSelf)
                        {
                            InvokeRepeating("CreateItemByBoss2", 0.4f, boss2Shoot);
                        }
                    }
                }
                break;
            case "game_over":
                CancelInvoke("CreateItemByBoss");
                CancelInvoke("CreateItemByBoss2");
                // Needs bubbleCtrl, which chooseBubble sets; before a bubble is chosen it is null.
                bubbleCtrl.rushBg.SetActive(false);
                break;
            case "out_head":
                break;
            case "enter_milestone":
                // Setting the flag first stops limitStage from adding formations while the
                // milestone grid is built.
                enterMilestone = true;
                Debug.Log("彩虹mode");
                frightenItem();
                addRainbow();
                milestoneBlock();
                break;
            case "rainbow_reward":
                getMilestone();
                break;
            case "speed_low":
                // Ends rush: the face returns to normal, the shell is hidden, and the background
                // animation stops and fades out over 0.5 s. cancelRushBg fades it again 2 s later.
                // Setting the buff back to "normal" lets limitStage generate again.
                bubbleCtrl.faceScript.faceToNormal();
                bubbleCtrl.rushShell.SetActive(false);
                bubbleCtrl.rushBg.GetComponent<UISpriteAnimation>().enabled = false;
                AddAlphaTween.add(bubbleCtrl.rushBg, 0.5f, 1, 0);
                Invoke("cancelRushBg", 2);
                BuffData.currentBuff = "normal";
                break;
            case "boss_allcombo":
                bossStarAllCombo = false;
                break;
            case "use_skill":
                // Scans two levels down, which covers items inside formation containers. Each
                // active item with an effect whose screen y is below 1300 * yPercent has its item
                // hidden and its effect shown. The sound plays once per use.
                for (int i = 0; i < fishParentTran.transform.childCount; i++)
                {
                    Transform trParent = fishParentTran.transform.GetChild(i);
                    for (int j = 0; j < trParent.childCount; j++)
                    {
                        Transform t = trParent.GetChild(j);
                        ItemCtrl temp = t.GetComponent<ItemCtrl>();
                        if (temp != null && t.gameObject.activeSelf && temp.effect != null)
                        {
                            if (GameMain.currentCamera.WorldToScreenPoint(t.position).y < 1300 * FitScreen.yPercent)
                            {
                                temp.item.gameObject.SetActive(false);
                                temp.effect.SetActive(true);
                            }
                        }
                    }
                }
                NGUITools.PlaySound(dian_ac, GameMain.soundVol);
                break;
            case "choose_bubble":
                GameObject go = (GameObject)notification.Body;
                chooseBubble(go);
                break;
            case "complete_level":
                // Acts only while GameMain.isFinger is set. Clearing the flag makes repeat notices
                // do nothing.
                if (GameMain.isFinger)
                {
                    MainFacade.instance.SendNotification("game_over_level");
                    GameMain.isFinger = false;
                }
                break;
            case "refresh_rewardbox":
                woodRewardCreate("i_i50");
                break;
            case "to_revive":
                // Restores input and play flags and resumes tweens. A true body also restores HP
                // to 1, restores the cached success state and resets the camera.
                UILayer.removePanel("NoClick");
                GameMain.isUseReturnBtn = GameMain.isFinger = GameMain.isStart = true;
                GameMain.isPause = false;
                iTween.Resume();
                if ((bool)notification.Body)
                {
                    BuffData.HP = 1;
                    GameData.isSuccessLevel = GameData.cacheSuccessLevel;
                    CameraData.init();
                }
                break;
        }
    }

    /// <summary>
    /// Makes the bubble's effect body fully opaque again and returns the buff to "normal".
    /// </summary>
    private void cancelSkill()
    {
        bubbleCtrl.effectBody.GetComponent<UISprite>().alpha = 1;
        BuffData.currentBuff = "normal";
    }

    /// <summary>
    /// Resets the camera, sets its target speed to 0, then adds BubbleAddSpeed to ramp up to
    /// normalTargetSpeed over 0.5 s, while a ColorTween runs on the effect body.
    /// </summary>
    private void speedNormal()
    {
        CameraData.init();
        CameraData._targetCameraSpeed = 0;
        BubbleAddSpeed bas = gameObject.AddComponent<BubbleAddSpeed>();
        bas.isSpeedUp = true;
        bas.targetSpeed = CameraData.normalTargetSpeed;
        bas.time = 0.5f;
        ColorTween ct = bubbleCtrl.effectBody.AddComponent<ColorTween>();
        ct.isUp = true;
        ct.speed = 0.4f;
    }

    /// <summary>
    /// Second, quicker fade (0.1 s) of the rush background, scheduled by "speed_low".
    /// </summary>
    private void cancelRushBg()
    {
        bubbleCtrl.rushBg.GetComponent<UISpriteAnimation>().enabled = false;
        AddAlphaTween.add(bubbleCtrl.rushBg, 0.1f, 1, 0);
    }

    private void cancelRainbowMode()
    {
        enterMilestone = false;
    }

    /// <summary>
    /// Runs 2 s after "boss_leave". It clears the boss flag that blocks stage changes and stops
    /// both boss sprite animations.
    /// </summary>
    private void bossLeave()
    {
        BossData.bossComing = false;
        bossSprite.GetComponent<UISpriteAnimation>().enabled = false;
        boss2Sprite.GetComponent<UISpriteAnimation>().enabled = false;
    }

    /// <summary>
    /// Sets the rush buff, which makes limitStage skip, and multiplies camera speed and target
    /// speed by 4. rushStateRestore runs after the given time. The countdown ticks every second
    /// from 1 s on. For example, with a time of 5, rushBuffTime starts at 6, the labels show 5 down
    /// to 0, and the tick at 7 s cancels.
    /// </summary>
    private void startRush(float time)
    {
        bubbleCtrl.faceScript.faceToRush();
        BuffData.currentBuff = "rush_state";
        bubbleCtrl.rushShell.SetActive(true);
        bubbleCtrl.rushBg.GetComponent<UISpriteAnimation>().enabled = true;
        AddAlphaTween.add(bubbleCtrl.rushBg, 0.5f, 0, 1);
        CameraData.speed *= 4;

        rushBuffTime = time + 1;

        CameraData._targetCameraSpeed *= 4;
        Invoke("rushStateRestore", time);
        InvokeRepeating("rushTimeDown", 1, 1f);
    }

    //加速时倒数
    private void rushTimeDown()
    {
        // The label is shown before the value goes negative, so "0" is the last number displayed.
        rushBuffTime--;
        if (rushBuffTime < 0)
            CancelInvoke("rushTimeDown");
        else
        {
            GameObject timeLabelGo = NGUITools.AddChild(bubbleCtrl.timeDown.transform.parent.gameObject, bubbleCtrl.timeDown);
            timeLabelGo.GetComponent<UILabel>().text = rushBuffTime.ToString();
            timeLabelGo.SetActive(true);
        }
    }

    /// <summary>
    /// Slows down over 1 s and puts camera speed back to normal. BuffData.currentBuff is not
    /// changed here; "speed_low" resets it.
    /// </summary>
    private void rushStateRestore()
    {
        BubbleAddSpeed bas = gameObject.AddComponent<BubbleAddSpeed>();
        bas.isSpeedUp = false;
        bas.time = 1;
        CameraData.speed = CameraData.normalSpeed;
    }

    /// <summary>
    /// Confirms the picked bubble and starts play. It caches the BubbleCtrl that the rush, skill
    /// and game-over handlers use, enlarges the collider, and springs the bubble's holder to the
    /// origin. It opens the in-game statistics panel, closes the chooser UI, and destroys the
    /// chooser 2 s later.
    /// </summary>
    private void chooseBubble(GameObject go)
    {
        if (go != choosedGo)
        {
            pauseGo.bubble = go;
            choosedGo = go;
         
                go.GetComponent<SphereCollider>().radius = 80;
         
            go.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
            bubbleCtrl = go.GetComponent<BubbleCtrl>();
            Transform tr = go.transform.parent;
            // Moving the holder out from under bubblesParent keeps the chosen bubble alive when
            // bubblesParent is destroyed below.
            tr.parent = bubblesParent.parent;
            tr.localScale = Vector3.one;
            BubbleAnimation ba = tr.GetComponent<BubbleAnimation>();
            ba.unMove = false;
            SpringPosition.Begin(tr.gameObject, Vector3.zero, 5f);
            UILayer.addPanel("prefabs/InGameStatis");
            bubblesParent.GetComponent<ChooseBubble>().goButton.isEnabled = false;
            bubblesParent.GetComponent<TweenPosition>().PlayReverse();
            iTween.MoveTo(bubblesParent.GetComponent<ChooseBubble>().infoPanel.gameObject, iTween.Hash("y", -1.8f, "time", 0.8f));
            // Aligns the bubble's items object with the bubble's own local position.
            go.GetComponent<BubbleCtrl>().items.transform.localPosition=  go.transform.localPosition;
            Destroy(bubblesParent.gameObject, 2f);
            initBg.SetActive(true);
        }
    }

    /// <summary>
    /// List of notification names registered in Awake.
    /// </summary>
    public IList<string> noticeList()
    {
        return list;
    }

    void OnApplicationFocus(bool isFocus)
    {
		// Pauses when focus is lost in a started game. New players are excluded, as are times when
		// either connection panel is open.
		if(!isFocus && GameMain.isStart && !GameData.isNewPlayer  && !UILayer.dicPanels.ContainsKey("ConnectionPanel") && !UILayer.dicPanels.ContainsKey("ConnectionBreakPanel"))
        {
            MainFacade.instance.SendNotification("game_pause", true);
        }
    }
}
