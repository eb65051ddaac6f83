/*
 * Reward description for one reward level, held in EncapsulateDailyReward.dailyAllSignDic.
 */
using UnityEngine;

public class DailyAllSign
{
    public string rewardStyle;
    public string rewardNum;
    public string typeId;
}
