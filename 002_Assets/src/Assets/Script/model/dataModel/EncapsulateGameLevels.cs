/*
 * Stores per-level progress as JSON strings in PlayerPrefs under the key "level" plus the level
 * number, and reads them back as GameLevels objects. createGameLevels(GameLevels) writes a new
 * record or merges into an existing one. createGameLevels(JSONNode) overwrites records from a
 * levelsList array. getValue and hasValue read single levels, and encapsulation collects the
 * levels below the user's current level, which it takes from the MainData proxy.
 */
using UnityEngine;
using System;
using System.Text;
using SimpleJSON;
using System.Collections.Generic;

public class EncapsulateGameLevels {

	/// <summary>
	/// Shared instance that lets the static encapsulation call the private instance getValue().
	/// </summary>
	public static EncapsulateGameLevels instance=new EncapsulateGameLevels();

	public static Dictionary<int, GameLevels> encapsulation()
	{
		return instance.getValue();
	}

	Dictionary<int, GameLevels> getValue()
	{
		Dictionary<int, GameLevels> allLevelsDic=new Dictionary<int, GameLevels>();
		User user = ((MainData)MainFacade.instance.RetrieveProxy("gamedata_proxy")).user;
		int userCurrentLevel = 0;
		// When current_level equals 30 the loop bound becomes 31, so level 30 itself is read;
		// otherwise only levels below current_level are read. For example, current_level 5 reads
		// levels 1 to 4.
		if (user.current_level == 30) {
			userCurrentLevel = user.current_level + 1;
		}else{
			userCurrentLevel = user.current_level;
		}
		for (int i =1; i< userCurrentLevel; i++) {
			GameLevels gameLevels=new GameLevels();
			JSONNode jsonObject = JSON.Parse(PlayerPrefs.GetString("level"+i));
			// Levels with no stored string are skipped, so the result can have gaps. Entries are
			// keyed by the stored level_no, which must be unique or Add throws.
			if (!PlayerPrefs.GetString("level"+i).Equals(string.Empty)) {
				gameLevels.id=jsonObject["id"].AsInt;
				gameLevels.user_id=jsonObject["user_id"].Value;
				gameLevels.level_state=jsonObject["level_state"].AsInt;
				gameLevels.level_evaluation=jsonObject["level_evaluation"].AsInt;
				gameLevels.level_no=jsonObject["level_no"].AsInt;
				gameLevels.item_style=jsonObject["item_style"].Value;
				gameLevels.num=jsonObject["num"].AsInt;

				allLevelsDic.Add(gameLevels.level_no,gameLevels);
			}

		}
		return allLevelsDic;
	}

	public static GameLevels getValue(int level)
	{
		// Returns null when nothing is stored for the level.
		if (!PlayerPrefs.GetString("level"+level).Equals(string.Empty)) {
			GameLevels gameLevels=new GameLevels();
			JSONNode jsonObject = JSON.Parse(PlayerPrefs.GetString("level"+level));
			
			gameLevels.id=jsonObject["id"].AsInt;
			gameLevels.user_id=jsonObject["user_id"].Value;
			gameLevels.level_state=jsonObject["level_state"].AsInt;
			gameLevels.level_evaluation=jsonObject["level_evaluation"].AsInt;
			gameLevels.level_no=jsonObject["level_no"].AsInt;
			gameLevels.item_style=jsonObject["item_style"].Value;
			gameLevels.num=jsonObject["num"].AsInt;
			
			return gameLevels;
		}
		return null;
	}
	public static bool hasValue(int level)
	{
		if (!PlayerPrefs.GetString("level"+level).Equals(string.Empty)) {
			return true;
		}
		return false;
	}

	/// <summary>
	/// Returns true when it writes a new record and false when it updates an existing one.
	/// </summary>
	public static bool createGameLevels(GameLevels gameLevels)
	{
		StringBuilder jsonString=new StringBuilder();
		int level = gameLevels.level_no;
		string levelString= PlayerPrefs.GetString("level"+level);
		if (levelString.Equals(string.Empty)) {
			jsonString.Append("{");
			// Every value, numbers included, is written as a quoted string; readers use AsInt,
			// which parses such strings back to numbers.
			jsonString.Append("\"id\"").Append(":").Append("\""+gameLevels.id+"\"").Append(",");
			jsonString.Append("\"user_id\"").Append(":").Append("\""+gameLevels.user_id+"\"").Append(",");
			jsonString.Append("\"level_state\"").Append(":").Append("\""+gameLevels.level_state+"\"").Append(",");
			jsonString.Append("\"level_evaluation\"").Append(":").Append("\""+gameLevels.level_evaluation+"\"").Append(",");
			jsonString.Append("\"level_no\"").Append(":").Append("\""+gameLevels.level_no+"\"").Append(",");
			jsonString.Append("\"item_style\"").Append(":").Append("\""+gameLevels.item_style+"\"").Append(",");
			jsonString.Append("\"num\"").Append(":").Append("\""+gameLevels.num+"\"");
			jsonString.Append("}");

			PlayerPrefs.SetString("level"+level,jsonString.ToString());
            if (level + 1 == 0) {
                createGameLevels(new GameLevels{level_no=level+1});
            }
        
			return true;
		}else{
			JSONNode jsonObject=JSON.Parse(levelString);
			// Merging keeps the higher level_state and level_evaluation: stored 1 and new 3 gives
			// 3, while stored 3 and new 1 keeps 3. SimpleJSON's Add with an existing key replaces
			// the value.
			if (jsonObject["level_state"].AsInt < gameLevels.level_state) {
				jsonObject.Add("level_state",gameLevels.level_state.ToString());
			}
			if (jsonObject["level_evaluation"].AsInt < gameLevels.level_evaluation) {
				jsonObject.Add("level_evaluation",gameLevels.level_evaluation.ToString());
			}
			// num counts repeat saves: each update adds 1 to the stored value and ignores the num
			// passed in.
			jsonObject.Add("num",(jsonObject["num"].AsInt+1).ToString());
			PlayerPrefs.SetString("level"+level,jsonObject.ToString());
			return false;
		}
	}
	/// <summary>
	/// 创建开启关卡json格式的解析
	/// </summary>
	/// <param name="jsonNode">Json node.</param>
	public static void createGameLevels(JSONNode jsonNode)
	{
		JSONArray jsonArray = jsonNode["levelsList"].AsArray;
		
		for (int i = 0; i < jsonArray.Count; i++) {
			// Each entry is stored as-is under its level_no and replaces any local record without
			// merging.
			PlayerPrefs.SetString("level"+jsonArray[i]["level_no"].AsInt,jsonArray[i].ToString());
		}
	}
	public static void createGameLevel(JSONNode jsonNode)
	{

	}
}
