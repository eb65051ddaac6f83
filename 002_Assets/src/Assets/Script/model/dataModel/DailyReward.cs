/*
 * One daily reward entry, built from JSON by EncapsulateDailyReward.encapulateDailyReward.
 */
using UnityEngine;
using SimpleJSON;


public class DailyReward:MonoBehaviour {
    public int id;
    public string rewardStyle;
    public string rewardNum;
    public string typeId;
    public string reward_date;
}
