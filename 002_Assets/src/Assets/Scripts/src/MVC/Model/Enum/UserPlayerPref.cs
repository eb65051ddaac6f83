/*
 * Constant key names, plus one numeric value, for player data kept in storage or in JSON. Several
 * values, "user", "playerStage", "gameLevels" and "userItems", match the literal PlayerPrefs keys
 * that MainData.persistence writes. Changing one side alone makes them differ. Some constant names
 * and their stored texts are spelled differently, so code must use the constant names as written.
 */
using UnityEngine;

/// <summary>
/// 玩家数据常数
/// </summary>
public class UserPlayerPref{

	public const string moblie_id = "mobile_id";
	public const string lastLoginName = "lastLoginName";
	public const string lastPwd = "lastPwd";

	public const string fristGame = "fristGame";

	public const string user_language = "language";

	public const string tile_language = "tile_language";

	public const string tile_info = "tile_info";


	public const string strength = "strength";

	public const string pearls = "pearls";

	public const string strength_time = "strength_time";

	public const string limit_strength = "limit_strength";

	public const string uid = "uid";

	public const string age = "age";

	/// <summary>
	/// This is a number, not a key: 3*60 evaluates to 180, and the constant is an int, unlike its
	/// neighbours.
	/// </summary>
	public const int remain_seconds = 3*60;

	public const string sex = "sex";

	public const string created_time ="created_time";

	public const string updated_time = "updated_time";

	public const string name = "name";

	public const string rank = "rank";

	public const string score = "score";

	public const string _id = "_id";

	public const string pic = "pic";

	public const string week = "week";

	public const string all = "all";

	public const string fishs = "fishs";

	public const string rubbish = "rubbish";

	public const string rubbishInfo = "rubbishInfo";
    public const string giftFirstBuy = "giftBag";

	public const string isLockBubble = "isLockBubble";

	public const string unlockLevel="unlocklevel";
	
	public const string gameLevel = "level";

	public const string clearLevel="clear";

	public const string isBuyRevive="isBuyRevive";

	public const string revive_time = "revive_time";

	public const string reviceTimes = "reviceTimes";


	/**
	 * 最后一次玩的泡泡
	 */
	public const string lastPlayBubble = "playBubble";

	/**
	 * userItems
	 */
	public const string userItems = "userItems";

	/// <summary>
	/// Same text as the key MainData.persistence uses for the user JSON.
	/// </summary>
	public const string user = "user";

	public const string gameLevels = "gameLevels";

    public const string playerStage ="playerStage";



}
