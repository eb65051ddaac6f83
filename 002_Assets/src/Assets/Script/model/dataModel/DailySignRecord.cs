/*
 * One sign entry, stored by EncapsulateDailyReward under its sign_date string.
 */
using UnityEngine;
using SimpleJSON;

public class DailySignRecord {
    public int id;
    public int state;
    public string sign_date;
}
