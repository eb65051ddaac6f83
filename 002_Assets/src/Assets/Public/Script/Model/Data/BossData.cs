/*
 * Static boss counters shared across the game; init resets them, and sets bossComingNum to 0
 * although its initializer is 1.
 */
using UnityEngine;

public class BossData  {
	public static int boss2ComingNum;
	public static int bossComingNum = 1;
	public static int boss2Num = 4;
	public static int bossNum = 4;
	public static bool bossComing;
	public const int bossStars = 100;
	public static void init(){
		boss2ComingNum = 0;
		boss2Num = 4;
		bossComing = false;
		bossComingNum = 0;
		bossNum = 4;
	}
}
