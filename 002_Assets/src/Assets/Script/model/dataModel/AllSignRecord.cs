/*
 * Sign state for one reward level, stored by EncapsulateDailyReward under rewardLevel.
 */
using UnityEngine;

public class AllSignRecord
{
    public int rewardLevel;
    public int state;
}
