/*
 * Static game-wide settings and run state: constants for level length, score thresholds and
 * prices, plus mutable flags and counters read and written across the game. init resets the
 * per-run values. It also resets state held by other classes, such as InGameStatisScript's
 * distance and score, the BuffData flags and WaveBackground.starStyle. Fields that init does not
 * touch, such as isLogin, currentBubble and eatedStarStyleI, keep their values between runs.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using SimpleJSON;

public class GameData
{
    public static readonly int[] levels = { -1, -2, -3, 1, 10, 20 };
    public const int levelLength = 2000;
    public static bool gameModelLimit = false;
    public static string platformType = "MAIN";
    public static int currentGameLevel = 0;
    public const int passLevelScore = 80000;
    public const int rainBowRewardScore = 10000;
    public const int init_strength = 100;
    public const int through_str = 10;
    public const int endless_str = 20;
    public const int unlock_price = 100;
    public const int appearRewardBoxScore = 3000;
    public const int init_level = 30;
    public static float passLevelPercent = 1.0f;
    public static int currentBg = -1;
    public static int level = 1;
    public static int isSuccessLevel = 0;
    public static bool getReward = false;
    public static int cacheSuccessLevel = 1;
    /// <summary>
    /// init replaces these with new empty dictionaries rather than clearing them, so references
    /// held elsewhere to the old ones stop seeing updates.
    /// </summary>
    public static Dictionary<int, int> currentFormation = new Dictionary<int, int>();
    public static Dictionary<int, int> currentEatNum = new Dictionary<int, int>();
    public static bool lastFormation = false;
    public static int lastFormationGroup = -1;
    public static bool hasBox = false;
    public static bool isAllClear = false;
    public static int evaluation = 0;
    public static bool isNewPlayer = true;
    public static bool isDoubleHp = false;
    /// <summary>
    /// Drawn once at class initialization from 1 to 5, because Random.Range with int arguments
    /// excludes the maximum of 6; init does not redraw it.
    /// </summary>
    public static int eatedStarStyleI = UnityEngine.Random.Range(1, 6);
    public static int currentBubble = 0;
    public static ScoreStatis scoreStatis;
    public static bool isPassiveSkill = true;
    /// <summary>
    /// Starts at endless_str (20), and init resets it to that value.
    /// </summary>
    public static int revive_price = endless_str;
    public static bool isLogin = false;
    public static bool isNotice = false;
    public static string cacheGiftJson=string.Empty;
    public static bool isActivity = false;
    public static int getRewardBoxCount = 0;
    public static bool toPaying = false;
    public static JSONNode turnTableJsonNode=null;
    public static List<int> turnTableIndexs = new List<int>();

    public static void init()
    {
        getRewardBoxCount = 0;
        revive_price = endless_str;
        currentBg = -1;//重置场景
        isSuccessLevel = 0;
        evaluation = 0;
        cacheSuccessLevel = 1;
        GameMain.isUseReturnBtn = false;
        getReward = false;

        hasBox = false;

        currentFormation = new Dictionary<int, int>();
        currentEatNum = new Dictionary<int, int>();

        lastFormation = false;

        lastFormationGroup = -1;
        isDoubleHp = false;
        WaveBackground.starStyle = 1;
        InGameStatisScript.moveDistance = 0;
        InGameStatisScript.currentScore = 0;
        BotColliderCtrl.groupIsMiss = false;//关闭连续失误的4个碰撞，退出游戏时重置
        BuffData.isDoubleScore = false;        
        BuffData.isLucky = false;       
        BuffData.isLow = false;
        isPassiveSkill = true;

        isAllClear = false;//是否触发清屏按钮 
        level = 1;//重新开始游戏
    }


}
