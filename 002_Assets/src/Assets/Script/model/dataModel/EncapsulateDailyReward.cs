/*
 * Converts sign-in and daily reward JSON into static tables shared with callers.
 * encapulateDailyReward replaces dailyRewardList on each call. The sign record and all-sign
 * methods merge into their dictionaries instead: they overwrite entries with the same key and keep
 * the rest. The retrieve helpers each build one object from one node. retrieveDailyAllSign also
 * stores its result, and retrieveAllSignRecord replaces an entry already stored for the same
 * level.
 */
using UnityEngine;
using SimpleJSON;
using System.Collections.Generic;

public class EncapsulateDailyReward {

    public static List<DailyReward> dailyRewardList = new List<DailyReward>();

    public static Dictionary<int, AllSignRecord> allSignRecordDic = new Dictionary<int, AllSignRecord>();

    public static Dictionary<string, DailySignRecord> dailySignRecordDic = new Dictionary<string, DailySignRecord>();

    public static Dictionary<int, DailyAllSign> dailyAllSignDic = new Dictionary<int, DailyAllSign>();

    public static DailySignRecord currentSign = null;

    public static void encapulateDailyReward(JSONNode jsonNode)
    {
        JSONArray jsonArray = jsonNode["dailyReward"].AsArray;
        // Clearing first means the list reflects only the latest response; an empty dailyReward
        // array leaves it empty.
        dailyRewardList.Clear();
        for (int i = 0; i < jsonArray.Count; i++)
        {
            DailyReward dailyReward=new DailyReward();
            dailyReward.id=jsonArray[i]["id"].AsInt;
            dailyReward.rewardStyle=jsonArray[i]["rewardStyle"].Value;
            dailyReward.rewardNum=jsonArray[i]["rewardNum"].Value;
            dailyReward.typeId=jsonArray[i]["typeId"].Value;
            dailyReward.reward_date=jsonArray[i]["reward_date"].Value;
            dailyRewardList.Add(dailyReward);
        }
    }

    public static void encapulateDailySignRecord(JSONNode jsonNode)
    {
        JSONArray jsonArray = jsonNode["dailySignRecords"].AsArray;
        for (int i = 0; i < jsonArray.Count;i++)
        {
            DailySignRecord dailySignRecord = retrieveDailySignRecord(jsonArray[i]);
            // Uses indexer assignment rather than Add, so a repeated sign_date overwrites the
            // earlier record instead of throwing.
            dailySignRecordDic[dailySignRecord.sign_date] = dailySignRecord;
        }
    }
    public static DailySignRecord retrieveDailySignRecord(JSONNode jsonNode)
    {
        DailySignRecord dailySignRecord = new DailySignRecord();
        dailySignRecord.id=jsonNode["id"].AsInt;
        dailySignRecord.state=jsonNode["state"].AsInt;
        dailySignRecord.sign_date=jsonNode["sign_date"].Value;
        return dailySignRecord;
    }
    public static void encapulateAllSignRecord(JSONNode jsonNode)
    {
        JSONArray jsonArray = jsonNode["allSignRecords"].AsArray;
        for (int i = 0; i < jsonArray.Count;i++)
        {
            AllSignRecord allSignRecord = retrieveAllSignRecord(jsonArray[i]);
            // Overwrites by rewardLevel and never clears the dictionary, so levels missing from a
            // newer response keep their old state.
            allSignRecordDic[allSignRecord.rewardLevel] = allSignRecord;
        }
    }
    public static AllSignRecord retrieveAllSignRecord(JSONNode jsonNode)
    {
        AllSignRecord allSignRecord = new AllSignRecord();
        allSignRecord.rewardLevel = jsonNode["rewardLevel"].AsInt;
        allSignRecord.state=jsonNode["state"].AsInt;
        // If the level is already stored, the fresh record replaces it here, and
        // encapulateAllSignRecord then writes the same object again. For a new level, this helper
        // on its own stores nothing.
        if (allSignRecordDic.ContainsKey(allSignRecord.rewardLevel))
        {
            allSignRecordDic[allSignRecord.rewardLevel] = allSignRecord;
        }
        return allSignRecord;
    }

    public static void encapulateDailyAllSign(JSONNode jsonNode)
    {
        JSONArray jsonArray = jsonNode["dailyAllSigns"].AsArray;
        for (int i = 0; i < jsonArray.Count;i++)
        {
            DailyAllSign dailyAllSign=new DailyAllSign();
            dailyAllSign.rewardStyle=jsonArray[i]["rewardStyle"].Value;
            dailyAllSign.rewardNum=jsonArray[i]["rewardNum"].Value;
            dailyAllSign.typeId=jsonArray[i]["typeId"].Value;
            // rewardLevel is used only as the dictionary key; DailyAllSign itself does not keep
            // it.
            int rewardLevel=jsonArray[i]["rewardLevel"].AsInt;
            dailyAllSignDic[rewardLevel] = dailyAllSign;
        }
    }
    /// <summary>
    /// Same mapping as one pass of the encapulateDailyAllSign loop, and it returns the object it
    /// stored.
    /// </summary>
    public static DailyAllSign retrieveDailyAllSign(JSONNode jsonNode)
    {
        DailyAllSign dailyAllSign = new DailyAllSign();
        dailyAllSign.rewardStyle=jsonNode["rewardStyle"].Value;
        dailyAllSign.rewardNum=jsonNode["rewardNum"].Value;
        dailyAllSign.typeId=jsonNode["typeId"].Value;
        int rewardLevel=jsonNode["rewardLevel"].AsInt;
        dailyAllSignDic[rewardLevel] = dailyAllSign;

        return dailyAllSign;
    }
}
