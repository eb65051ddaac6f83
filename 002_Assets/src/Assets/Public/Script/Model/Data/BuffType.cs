/*
 * String keys naming buff states, some paired with a float duration constant; NORMAL is the
 * initial value of BuffData.currentBuff.
 */
using UnityEngine;

public class BuffType {
	public const string NORMAL = "normal";
	public const string INVINCIBLE = "invincible";
	public const float INVINCIBLE_TIME = 5f;
	public const string CHAINED = "chained";
	public const float CHAINED_TIME = 0.2f;
	public const string LARGE = "large";
	public const string DOUBLE_SCORE = "double_score";
	public const float DOUBLE_SCORE_TIME = 5f;
	public const string INTO_WATER = "into_water";
	public const string RUSH_STATE = "rush_state";
	public const float RUSH_TIME = 6f;
}
