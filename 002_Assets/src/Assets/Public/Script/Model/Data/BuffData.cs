/*
 * Static buff state; bossTime is computed once at class initialization from moveDistance, and
 * refreshBuff clears only buffTime.
 */
using UnityEngine;

public class BuffData {
	
	public static int HP = 1;
	public static float buffTime = 0;
	public static float bossTime = 6f + InGameStatisScript.moveDistance*0.5f;
	public static string currentBuff = BuffType.NORMAL;
	public static bool isDoubleScore;
    public static bool isLucky;
    public static bool isLow;

	public static void refreshBuff()
	{
		BuffData.buffTime = 0;
	}
}
